/*
 * On EventCall, while time runs, always calls LevelWin on __player. It first spawns particleFX
 * when this object's x angle is below 50.
 */
using UnityEngine;

public class _g_Target : MonoBehaviour 
{
	public GameObject particleFX;
 	GameObject particleGO;

	void Awake()
	{
	}

	public void EventCall(_g_Trigger.EventArgs args)
	{
		if (Time.timeScale < .1f)
			return;

		if(transform.eulerAngles.x<50)
		{
			particleGO = CFX_SpawnSystem.GetNextObject(particleFX, true);
			// collider is this object's own collider, not args.collider.
			particleGO.transform.position = collider.gameObject.transform.position;
		}

		GameObject.Find("__player").GetComponent<_g_PlayerController>().LevelWin();
	}
}
