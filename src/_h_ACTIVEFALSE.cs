using UnityEngine;

public class _h_ACTIVEFALSE : MonoBehaviour 
{
	
	
	void Awake()
	{
		 gameObject.SetActive(false);
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
