using UnityEngine;

/// <summary>
/// When enabled, runs JavaScript in the host page that sends the top window to a store page.
/// </summary>
public class GUI_01_OpenAndroid : GUI_Btn
{
	void OnClick() {
		if(enabled) {
			Application.ExternalEval("top.location.href='https://play.google.com/store/apps/details?id=YOUR_ANDROID_PACKAGE_ID';");
		}
	}
}
