using UnityEngine;

/// <summary>
/// When enabled, a click moves GUIRoot to the "select_stage" screen.
/// </summary>
public class GUI_01_BtnPlay : GUI_Btn {
	void OnClick() {
		if(enabled) {
			GUIRoot.Instance.SetGUIState("select_stage");
		}
	}
}
