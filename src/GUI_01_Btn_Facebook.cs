using UnityEngine;

/// <summary>
/// Calls fbShare on CoolCubes only when running in Flash Player.
/// </summary>
public class GUI_01_Btn_Facebook : GUI_Btn
{
	void OnClick() {
		if(Application.platform == RuntimePlatform.FlashPlayer)
		{
			CoolCubes.getInstance().fbShare();
		}
	}
}
