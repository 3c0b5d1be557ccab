/*
 * Calls ChangeWait(60) on the Player's controller on entry and ResetWait on exit. Both are skipped
 * while time scale is below 0.1.
 */
using UnityEngine;

public class _g_TriggerKeepMoving : MonoBehaviour 
{
	void OnTriggerEnter(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;

		if (collider.gameObject.CompareTag("Player"))
		{
			collider.gameObject.GetComponent<_g_PlayerController>().ChangeWait(60);
		}
	}
	void OnTriggerExit(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;

		if (collider.gameObject.CompareTag("Player"))
		{
			collider.gameObject.GetComponent<_g_PlayerController>().ResetWait();
		}
	}
}
