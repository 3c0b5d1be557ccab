using UnityEngine;

/// <summary>
/// Calls twitterShare on CoolCubes only when running in Flash Player.
/// </summary>
public class GUI_01_BtnTwitter : GUI_Btn {

	void OnClick() {
		if(Application.platform == RuntimePlatform.FlashPlayer)
		{
			CoolCubes.getInstance().twitterShare();
		}
	}
}
