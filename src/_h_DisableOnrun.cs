using UnityEngine;

public class _h_DisableOnrun : MonoBehaviour {

	// Use this for initialization
	void Init ()
	{
	transform.gameObject.SetActive(false);
	
	}
	
}
