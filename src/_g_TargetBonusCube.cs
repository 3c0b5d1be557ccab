/*
 * On EventCall, spawns particleFX at the entering object when its x angle is below 50. It then
 * always spawns particleFXType here.
 */
using UnityEngine;

public class _g_TargetBonusCube : MonoBehaviour
{
	public GameObject particleFX;
	public GameObject particleFXType;
 GameObject particleGO;

	public void EventCall(_g_Trigger.EventArgs args)
	{
		if (Time.timeScale < .1f)
			return;

		// eulerAngles.x runs from 0 to 360, so a tilt of -10 reads as 350 and fails this check.
		if(args.collider.gameObject.transform.eulerAngles.x<50)
		{
			particleGO = CFX_SpawnSystem.GetNextObject(particleFX, true);
			particleGO.transform.position = args.collider.gameObject.transform.position;
		}

		particleGO = CFX_SpawnSystem.GetNextObject(particleFXType, true);
		particleGO.transform.position = transform.position;
	}
}
