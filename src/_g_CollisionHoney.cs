/*
 * Damps a player's motion on contact, keeping 80% of its velocity and 10% of its spin, unless time
 * is nearly stopped.
 */
using UnityEngine;

public class _g_CollisionHoney : MonoBehaviour {
	
	void OnCollisionEnter(Collision collider) 
	{
		if(Time.timeScale<0.1)
		{
			return;
		}
		
		
		if(collider.gameObject.CompareTag("Player")) 
		{
			collider.gameObject.rigidbody.velocity = collider.gameObject.rigidbody.velocity*.80f;
			collider.gameObject.rigidbody.angularVelocity = collider.gameObject.rigidbody.angularVelocity*.10f;

		}
	}
}
