/*
 * Runs the end-of-level score screen. UpdateGUI hides the buttons and either shows a failed rating
 * with no multiplier or, after two seconds, starts AddMultiplier. AddMultiplier reschedules itself
 * every 0.2 seconds and spends one try per step to raise the multiplier, score and rating. When
 * tries run out it sets complete, saves and announces a highscore if the total beats the stored
 * one, fades the counters and shows the buttons. EnableButtons decides which buttons appear,
 * including language-specific share buttons.
 */
using UnityEngine;

public class GUI_06_Scoring : MonoBehaviour 
{
	UIButton[] _buttons;
	GameObject _share_en;
	GameObject _share_fr;
	GameObject _share_ru;
	public bool complete = false;
	
	string debug;

	void Awake()
	{
		_buttons = GetComponentsInChildren<UIButton>();
		// The three share labels are found scene-wide by name and start hidden; EnableButtons
		// turns on the one for the current language.
		_share_en = GameObject.Find("language_en").gameObject;
		_share_fr = GameObject.Find("language_fr").gameObject;
		_share_ru = GameObject.Find("language_ru").gameObject;
		_share_en.SetActive(false);
		_share_fr.SetActive(false);
		_share_ru.SetActive(false);
	}

	void UpdateGUI()
	{
		// Cancels any count still scheduled from an earlier showing, so an old AddMultiplier loop
		// cannot keep running.
		CancelInvoke();
		EnableButtons( false );
		complete = false;
		
		showMultiplier();
		if(GameManager.Instance.result=="fail")
		{				
			gameObject.GetComponentInChildren<GUI_06_Rating>().UpdateRating(0);
			showMultiplier(false);
			
			// On the last level there is no next level; otherwise the next-level button is hidden
			// while the next level's status is -1.
			if(GameProgress.Instance.LevelStatus.Length == (GameManager.CurrentLevel+1))
				EnableButtons(true, true);
			else
				EnableButtons(true, GameProgress.Instance.LevelStatus[GameManager.CurrentLevel + 1] == -1? true : false);
			
		}else
		{
			gameObject.GetComponentInChildren<GUI_06_Rating>().UpdateRating();
			Invoke("AddMultiplier", 2f);
		}
	}

	void AddMultiplier()
	{
		// Each step spends one try: with 3 tries the loop runs three times, and 0.2 seconds after
		// the third step it takes the else branch.
		if(gameObject.GetComponentInChildren<GUI_06_Tries>().tries > 0)
		{
			gameObject.GetComponentInChildren<GUI_06_Tries>().Decrease();				
			gameObject.GetComponentInChildren<GUI_06_Multiplier>().Increase();
			//sound
			if(!SoundManager.Instance.Mute) { SoundManager.Instance.EventCall("scoreUp"); }
				
			gameObject.GetComponentInChildren<GUI_06_score>().Multiply();
			gameObject.GetComponentInChildren<GUI_06_Rating>().CheckRating();
				
			Invoke("AddMultiplier", 0.2f);
		}else
		{
			CancelInvoke();
			complete = true;
			
			// Only a total above this level's stored score is saved and announced.
			if(ScoreManager.Instance.TotalScore > GameProgress.Instance.LevelScores[GameManager.CurrentLevel])
			{
				ScoreManager.Instance.UpdateScore();
				gameObject.GetComponentInChildren<GUI_06_NewHighscore>().Visible(true);
			}
			
			Invoke("FadeMultiplier", 0.5f);	
			// The buttons appear half a second after the fade starts; on the last level the
			// next-level button stays hidden.
			Invoke("ShowButtons", 1f);
		}
	}
	
	public void showMultiplier(bool isVisible = true)
	{
		if(isVisible)
		{
			GameObject.Find("7_tries").GetComponentInChildren<UILabel>().alpha = 1.0f;
			GameObject.Find("7_tries").GetComponentInChildren<UISprite>().alpha = 1.0f;
			GameObject.Find("8_multiplier").GetComponent<UILabel>().alpha = 1.0f;
		}else
		{
			GameObject.Find("7_tries").GetComponentInChildren<UILabel>().alpha = 0f;
			GameObject.Find("7_tries").GetComponentInChildren<UISprite>().alpha = 0f;
			GameObject.Find("8_multiplier").GetComponent<UILabel>().alpha = 0.0f;
		}
	}
	
	public void FadeMultiplier()
	{
		// fade out labels
		TweenAlpha.Begin(GameObject.Find("7_tries"), 0.5f, 0f);
		TweenAlpha.Begin(GameObject.Find("7_tries_label"), 0.5f, 0f);
		TweenAlpha.Begin(GameObject.Find("8_multiplier"), 0.5f, 0f);
	}

	public void ShowButtons()
	{
		EnableButtons(true, GameProgress.Instance.LevelStatus.Length == GameManager.CurrentLevel + 1);
	}

	/// <summary>
	/// visible applies to all buttons; hideNextLevelBtn only matters when showing, where the
	/// continue button is skipped and keeps its current state.
	/// </summary>
	public void EnableButtons( bool visible, bool hideNextLevelBtn = false )
	{
		// share buttons are active only when the web player runs on the game host
		bool isFbButtonActive = true;
		// Outside the web player sharing stays allowed; inside it, sharing is allowed only when
		// the page URL contains the expected host.
		if(Application.isWebPlayer)
		{
			if(!Application.absoluteURL.Contains("games.example")) 
				isFbButtonActive = false;
		}
		
		foreach( UIButton _button in _buttons )
		{
			if(visible && hideNextLevelBtn && _button.name == "3_Button Continue")
				continue;
			if(_button.name == "10_Button FacebookShare")
			{				
				// Share buttons are turned off when the level earned no star or sharing is
				// disallowed, even when visible is true.
				if(ScoreManager.Instance.LevelStatus < 1 || !isFbButtonActive)
				{
					_button.gameObject.SetActive(false);
					continue;
				}else if(SettingsManager.Instance.Language == "Russian")
				{
					// In Russian the Facebook button moves to x 342; the VK button below appears
					// only in Russian.
					Vector3 vec = _button.transform.localPosition;
					vec.x = 342f;
					_button.transform.localPosition = vec;
					_share_ru.SetActive(true);
				}else if(SettingsManager.Instance.Language == "French")
				{
					_share_fr.SetActive(true);
				}else
				{
					_share_en.SetActive(true);
				}
			}
			if(_button.name == "11_Button VKShare")
			{
				
				if(ScoreManager.Instance.LevelStatus < 1 || !isFbButtonActive)
				{
					_button.gameObject.SetActive(false);
					continue;
				}
				if(SettingsManager.Instance.Language != "Russian")
				{
					_button.gameObject.SetActive(false);
					continue;
				}
			}
			// Buttons not skipped above, including allowed share buttons, take the requested
			// visibility.
			_button.gameObject.SetActive( visible );
		}	
	}
}
