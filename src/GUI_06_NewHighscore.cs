/*
 * Shows or hides the new-highscore badge by moving it: hiding parks it far off-screen, and showing
 * slides it up from 500 units below its scene position.
 */
using UnityEngine;

public class GUI_06_NewHighscore : MonoBehaviour 
{
	Vector3 _visible;

	void Awake()
	{
		// The scene position is stored here, before any Visible call moves the object.
		_visible = gameObject.transform.localPosition;
	}

	void UpdateGUI()
	{
		Visible(false);
	}

	public void Visible(bool isVisible)
	{
		if(isVisible)
		{
			gameObject.transform.localPosition = new Vector3(_visible.x, _visible.y - 500f, _visible.z);
			TweenPosition.Begin(gameObject, 0.1f, _visible);				
			
			// added sound
			if(!SoundManager.Instance.Mute) { SoundManager.Instance.EventCall("highscore"); }
		}else
		{
			gameObject.transform.localPosition = new Vector3(-5000f, 0f, 0f);
		}
	}
}
