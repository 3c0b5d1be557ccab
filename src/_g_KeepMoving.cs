/*
 * While the player stays in contact, resets notMovingCount to zero unless time is nearly stopped.
 * Init must first find "__player".
 */
using UnityEngine;

public class _g_KeepMoving : MonoBehaviour {

	private _g_PlayerController playerScript;
	void OnCollisionStay (Collision collision)
	{

		Debug.Log("NOT MOVING");
		if(Time.timeScale<0.1)
		{

			return;
		}
			
		if(collision.gameObject.CompareTag("Player"))
		{
			Debug.Log("NOT MOVING");
			playerScript.notMovingCount=0;
		}
	}
	
	
	public void Init()
	{
		playerScript=GameObject.Find("__player").GetComponent<_g_PlayerController>();
	}
}
