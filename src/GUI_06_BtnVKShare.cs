/*
 * When enabled, a click logs and requests a VK share through FacebookManager.
 */
using UnityEngine;

public class GUI_06_BtnVKShare : GUI_Btn 
{
	void OnClick()
	{
		if(enabled)
		{
			Debug.Log("VK SHARE");
			FacebookManager.Instance.CallVKShare();
		}
	}
}
