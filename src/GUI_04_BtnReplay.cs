using UnityEngine;

/// <summary>
/// A click shows loading, then RestartLevel reloads the current level without the info screen.
/// </summary>
public class GUI_04_BtnReplay : GUI_Btn
{
	void OnClick() {
		if(enabled) {
			GUIRoot.Instance.SetGUIState("loading");
			GUIRoot.Instance.RestartLevel();
		}
	}
}
