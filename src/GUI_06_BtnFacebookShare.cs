/*
 * When enabled, a click logs and asks FacebookManager to try posting a feed share.
 */
using UnityEngine;

public class GUI_06_BtnFacebookShare : GUI_Btn 
{
	void OnClick()
	{
		if(enabled)
		{
			Debug.Log("FB SHARE");
			FacebookManager.Instance.TryCallFBFeed();
		}
	}
}
