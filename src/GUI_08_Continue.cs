/*
 * When enabled, a click returns to the in-game GUI and unpauses the game.
 */
using UnityEngine;

public class GUI_08_Continue : MonoBehaviour 
{
	void OnClick()
	{
		if(enabled)
		{
			GUIRoot.Instance.SetGUIState( "ingame" );
			GameManager.Instance.OnEvent( GameManager.Events.UnPause );
		}
	}
}
