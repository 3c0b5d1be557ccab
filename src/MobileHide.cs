using UnityEngine;

public class MobileHide : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
}
