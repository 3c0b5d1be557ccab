/*
 * Each physics step a non-kinematic Player stays inside, velocity is scaled by 0.8, for example 10
 * to 8 to 6.4, and spin is nearly zeroed.
 */
using UnityEngine;

public class _g_TriggerHoney : MonoBehaviour 
{
	float storeDrag, storeAngularDrag;

	void OnTriggerStay(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;

		if (collider.gameObject.CompareTag("Player"))
		{
			if (collider.gameObject.rigidbody.isKinematic)
				return;

			collider.gameObject.rigidbody.velocity = collider.gameObject.rigidbody.velocity*.8f;
			collider.gameObject.rigidbody.angularVelocity = collider.gameObject.rigidbody.angularVelocity*.000001f;
		}
	}
}
