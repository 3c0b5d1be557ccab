/*
 * When enabled, a click returns the GUI to the continue state, without GUI_Btn's press and hover
 * sounds.
 */
using UnityEngine;

public class GUI_05_BtnBack : MonoBehaviour 
{
	void OnClick()
	{
		if(enabled)
		{
			GUIRoot.Instance.SetGUIState("continue");
		}
	}
}
