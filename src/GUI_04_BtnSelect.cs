/*
 * When enabled, a click opens the selection screen, or its update variant once stage2 is set.
 */
using UnityEngine;

public class GUI_04_BtnSelect : GUI_Btn 
{
	void OnClick()
	{
		if(enabled)
		{
			if(GUIRoot.Instance.stage2)
			{
				GUIRoot.Instance.SetGUIState("selection_update");
			}
			else
			{
				GUIRoot.Instance.SetGUIState( "selection" );
			}
		}
	}
}
