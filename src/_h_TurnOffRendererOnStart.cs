using UnityEngine;

public class _h_TurnOffRendererOnStart : MonoBehaviour 
{	
	// Use this for initialization
	void Start () 
	{
		gameObject.GetComponent<MeshRenderer>().enabled = false;
	}	
}
