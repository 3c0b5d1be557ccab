using UnityEngine;

/// <summary>
/// A click returns to the ingame HUD and sends UnPause to GameManager.
/// </summary>
public class GUI_04_BtnContinue : GUI_Btn {
	void OnClick() {
		if(enabled) {
			GUIRoot.Instance.SetGUIState("ingame");
			GameManager.Instance.OnEvent(GameManager.Events.UnPause);
		}
	}
}
