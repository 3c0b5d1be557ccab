/*
 * When enabled, a click shows the loading screen, then one second later asks GUIRoot to open the
 * level after the current one.
 */
using UnityEngine;

public class GUI_06_BtnNextLevel : GUI_Btn 
{
	void OnClick()
	{
		if(enabled)
		{
			GUIRoot.Instance.SetGUIState("loading");
			
			Invoke ("NextLevel", 1f);
		}
	}

	public void NextLevel()
	{
		GUIRoot.Instance.TriggerEvent("openLevel", (GameManager.CurrentLevel+1));
	}
	
}
