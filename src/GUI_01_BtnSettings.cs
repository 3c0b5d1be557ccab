using UnityEngine;

/// <summary>
/// When enabled, a click deactivates the object named "Flash Panel fixed 4:3".
/// </summary>
public class GUI_01_BtnSettings : GUI_Btn
{
	private UIPanel _uiObject;
	
	void OnClick() {
		if(enabled) {
			UIPanel UI = GameObject.Find("Flash Panel fixed 4:3").GetComponent<UIPanel>();
			UI.gameObject.SetActive(false);
		}
	}
}
