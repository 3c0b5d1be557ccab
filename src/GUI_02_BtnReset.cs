using UnityEngine;

/// <summary>
/// When enabled, a click calls GameProgress.DeleteKeys.
/// </summary>
public class GUI_02_BtnReset : MonoBehaviour {
	void OnClick()
	{
		if(enabled)
		{
			GameProgress.Instance.DeleteKeys();
        }
	}
}
