using UnityEngine;

public class WebHide : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		Destroy(gameObject);
	}
}
