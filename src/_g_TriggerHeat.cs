/*
 * Sets the Player's heatMelt on entry and clears it on exit. Both are skipped below 0.1 time
 * scale, so leaving during a pause keeps heatMelt true.
 */
using UnityEngine;

public class _g_TriggerHeat : MonoBehaviour 
{
	float storeDrag, storeAngularDrag;

	void OnTriggerEnter(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;

		if (collider.gameObject.CompareTag("Player"))
		{			
			collider.gameObject.GetComponent<_g_PlayerController>().heatMelt = true;
		}
	}
	void OnTriggerExit(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;

		if (collider.gameObject.CompareTag("Player"))
			collider.gameObject.GetComponent<_g_PlayerController>().heatMelt = false;
	}
}
