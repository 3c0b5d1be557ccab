using UnityEngine;

/// <summary>
/// A click opens the info screen, which stores the current state in backTarget.
/// </summary>
public class GUI_01_BtnInfo : GUI_Btn {
	void OnClick() {
		GUIRoot.Instance.SetGUIState("info");
	}
}
