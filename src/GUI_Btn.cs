/*
 * Base for buttons that play sounds. A press sound plays only once until the pointer leaves, and a
 * rollover sound plays only when the button is not already pressed. Nothing plays or changes while
 * muted.
 */
using UnityEngine;

public class GUI_Btn : MonoBehaviour 
{
	protected bool isPressed = false;

	//-- connect in editor : Notification Calls
	protected virtual void OnPress (bool isDown)
	{
		if(SoundManager.Instance.Mute) return;
		
		if(enabled &&!isPressed)
		{
			//---sound added here
			SoundManager.Instance.EventCall("press");
		}
		
		// This is set on both press and release, so only leaving the button re-arms the press
		// sound.
		isPressed = true;
	}
	
	protected virtual void OnHover (bool isOver)
	{
		if(SoundManager.Instance.Mute) return;
		
		if(!isOver)
			isPressed = false;
		
		if(enabled && isOver && !isPressed)
			SoundManager.Instance.EventCall("rollover");
	}
}
