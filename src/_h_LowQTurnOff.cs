using UnityEngine;

public class _h_LowQTurnOff : MonoBehaviour 
{
	// Use this for initialization
	void Init () 
	{
		if (Main.Instance.slowDevice)
		{
			Destroy(gameObject);
		}
	}
}
