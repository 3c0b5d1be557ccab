/*
 * When enabled, a click returns the GUI to the continue state, with GUI_Btn's press and hover
 * sounds.
 */
using UnityEngine;

public class GUI_05_BtnContinue : GUI_Btn 
{
	void OnClick()
	{
		if(enabled)
		{
			GUIRoot.Instance.SetGUIState("continue");
		}
	}
}
