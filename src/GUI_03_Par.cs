using UnityEngine;

/// <summary>
/// Tries-left HUD made of the child label "tries" and the child sprite "cube". Below 3 tries it
/// switches to a warning look and plays "triesWarning" on InGameParContainer. FailAnimation moves
/// the widget and zeroes its anchor offset, and ResetAnchorOffset, called by GUIRoot on entering
/// "ingame", restores the offset saved in Awake.
/// </summary>
public class GUI_03_Par : MonoBehaviour {
	UILabel triesLabel;
	UISprite triesCube;
	bool warning;
	Vector3 reset;
	UIAnchor myAnchor;
	Vector2 myAnchorOffset;
	// Use this for initialization
	void Awake() {
		myAnchor = GetComponent<UIAnchor>();
		myAnchorOffset = myAnchor.relativeOffset;
		// Saved position that the warning reset and SpentAnimation move back to.
		reset = gameObject.transform.localPosition;
		UIWidget[] childs = transform.GetComponentsInChildren<UIWidget>();
		foreach(UIWidget child in childs){
			if(child.name == "tries") {
				triesLabel = child as UILabel;
			}
			if(child.name == "cube") {
				triesCube = child as UISprite;
			}
		}
	}
	
	void UpdateGUI() {
		// Clearing the flag first makes UpdateState reapply the warning look when fewer than 3
		// tries remain.
		warning = false;
		UpdateState(ScoreManager.Instance.TriesLeft);
	}
	
	void UpdateState(int triesLeft) {
		triesLabel.text = triesLeft.ToString();
		// For example, 2, 1 or 0 tries show the warning; the flag stops it from being reapplied on
		// each spent try.
		if(ScoreManager.Instance.TriesLeft < 3) {
			if(!warning) {
				WarningState(true);
			}
		} else {
			WarningState(false);
		}
	}
	
	public void TrySpent() {
		UpdateState(ScoreManager.Instance.TriesLeft);
		// The position reset runs only when not in warning.
		if(!warning) {
			SpentAnimation();
		}
	}
	
	public void TryReceived() {
		UpdateState(ScoreManager.Instance.TriesLeft);
	}
	
	public void WarningState(bool isWarning = false) {
		// Zeroing the position first keeps the Translate below from adding up across calls.
		triesCube.transform.localPosition = Vector3.zero;
		if(isWarning) {
			triesCube.spriteName = "3_ingame_par_warning";
			triesCube.transform.localScale = new Vector3(108,74,1);
			triesCube.transform.Translate(-0.035f,0,0);
			triesLabel.color = new Color(0.77f, 0.16f, 0.15f);
			GameObject.Find("InGameParContainer").animation.Play("triesWarning"); 
			warning = true;
		} else {
			GameObject.Find("InGameParContainer").animation.Stop();
			gameObject.transform.localPosition = reset;
			triesCube.transform.localScale = new Vector3(88,74,1);
			triesLabel.color = Color.white;
			triesCube.spriteName = "3_ingame_par";
			warning = false;
		}
	}
	
	public void ResetAnchorOffset() {
		myAnchor.relativeOffset = myAnchorOffset;
	}
	
	public void FailAnimation() {
		// Places the widget at half the screen width and minus half the screen height, with z 5.
		gameObject.transform.localPosition = new Vector3(Screen.width / 2f, Screen.height * - 0.5f, 5);
		myAnchor.relativeOffset = Vector2.zero;
		GameObject.Find("InGameParContainer").animation.Play("outOfTries");
	}
	
	public void SpentAnimation() {
		gameObject.transform.localPosition = reset;
	}
}
