using UnityEngine;

/// <summary>
/// From "select_stage" it goes to the title; from any other state it goes to "select_stage".
/// </summary>
public class GUI_02_BtnBack : GUI_Btn {
	void OnClick() {
		if(enabled) {
			if(GUIRoot.Instance.state == "select_stage") {
				GUIRoot.Instance.SetGUIState("title");
			} else {
				GUIRoot.Instance.SetGUIState("select_stage");
			}
		}
	}
}
