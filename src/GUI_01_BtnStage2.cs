using UnityEngine;

/// <summary>
/// Opens "selection_update", which sets stage2 so back navigation returns there.
/// </summary>
public class GUI_01_BtnStage2 : GUI_Btn
{
	void OnClick() {
		if(enabled) {
			GUIRoot.Instance.SetGUIState("selection_update");
		}
	}
}
