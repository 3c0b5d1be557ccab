/*
 * While a rigidbody stays inside, sets its drag to 6 and angular drag to 10 and pushes it up by
 * mass × 26 × distance from this centre. With mass 1 at distance 2, that is 52. upForce is zero
 * until Init runs.
 */
using UnityEngine;

public class _g_Swimmer : MonoBehaviour 
{
	Vector3 upForce;
	float distance;

	public void Init() 
	{
		upForce = Vector3.up;
	}

	void OnTriggerStay(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;
		
		if(collider.gameObject.rigidbody)
		{
			distance = Vector3.Distance(transform.position, collider.transform.position);

			collider.gameObject.rigidbody.drag = 6;
			collider.gameObject.rigidbody.angularDrag = 10;
			collider.gameObject.rigidbody.AddForce(upForce * collider.gameObject.rigidbody.mass*(distance*26));
		}
	}
}
