using UnityEngine;

public class _g_Turner : MonoBehaviour 
{
	public Vector3 turnVelocity = Vector3.zero;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Time.timeScale < .1f)
			return;

		gameObject.transform.eulerAngles = gameObject.transform.eulerAngles + turnVelocity*Time.deltaTime;
	}
}
