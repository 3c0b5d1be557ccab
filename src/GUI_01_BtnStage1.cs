using UnityEngine;

/// <summary>
/// Opens "selection", which unloads the level and clears stage2.
/// </summary>
public class GUI_01_BtnStage1 : GUI_Btn
{
	void OnClick() {
		if(enabled) {
			GUIRoot.Instance.SetGUIState("selection");
		}
	}
}
