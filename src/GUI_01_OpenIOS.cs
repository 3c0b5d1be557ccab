using UnityEngine;

/// <summary>
/// When enabled, runs JavaScript in the host page that sends the top window to a store page.
/// </summary>
public class GUI_01_OpenIOS : GUI_Btn
{
	void OnClick() {
		if(enabled) {
			Application.ExternalEval("top.location.href='https://itunes.apple.com/us/app/cool-cubes/idYOUR_APP_STORE_ID';");
		}
	}
}
