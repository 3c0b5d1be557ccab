/*
 * Brakes a Player inside the trigger. Speed is cut to 3% and spin almost to zero each physics
 * step, while speed is under 15 and deactivateTimer is 0.
 */
using UnityEngine;

public class _g_TriggerCoffee : MonoBehaviour 
{
	float storeDrag, storeAngularDrag;
	float deactivateTimer;

	void OnTriggerStay(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;

		if (collider.gameObject.CompareTag("Player"))
		{
			// A Player at 15 or faster starts the timer, and braking then stays off until more
			// than 0.5 seconds pass and the timer resets to 0.
			if (collider.gameObject.rigidbody.velocity.magnitude < 15 && deactivateTimer == 0)
			{
				collider.gameObject.rigidbody.velocity = collider.gameObject.rigidbody.velocity*.03f;

				collider.gameObject.rigidbody.angularVelocity = collider.gameObject.rigidbody.angularVelocity*.0001f;
			}
			else
			{
				deactivateTimer += Time.deltaTime;
				
				if (deactivateTimer > .5f)
					deactivateTimer = 0;
			}
		}
	}
}
