using UnityEngine;

/// <summary>
/// A click opens help, which stores the current state in backTarget.
/// </summary>
public class GUI_04_BtnHelp : GUI_Btn {
	void OnClick() {
		if(enabled) {
			GUIRoot.Instance.SetGUIState("help");
		}
	}
}
