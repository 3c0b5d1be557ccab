/*
 * Each frame, unless time scale is below 0.1, moves this object by followSpeed times the gap to
 * target plus targetOffset. With 0.3 and a 10-unit gap, it moves 3 units. Beyond maxDistance it
 * snaps straight there.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
	public GameObject target;
	public Vector3 targetOffset = new Vector3();
	public float followSpeed = 0.3f;
	public float maxDistance = 1e17f;
	private Vector3 offset;

	
	void Update ()
	{
		if (Time.timeScale < .1f)
			return;

		offset = target.transform.position - transform.position;
		
		if(offset.magnitude > maxDistance)
		{
			transform.position = target.transform.position + targetOffset;
		}
		else
		{
			transform.position += (offset + targetOffset)*followSpeed;
		}
	}
}
