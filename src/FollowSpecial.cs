/*
 * Follows a target through tempPos, which starts at the origin rather than at the current
 * position. Each frame tempPos is stepped or snapped and then written to the transform.
 */
using UnityEngine;
using System.Collections.Generic;

public class FollowSpecial : MonoBehaviour
{
	public GameObject target;
	public Vector3 targetOffset = new Vector3();
	public float followSpeed = 0.3f;
	public float maxDistance = 1e17f;
	private Vector3 offset;
	private List<float> posList;

	private Vector3 tempPos = new Vector3();
	
	private void Init ()
	{
		posList = new List<float> ();
		
	}

	public void Update ()
	{
		if (Time.timeScale < .1f)
			return;

		offset = target.transform.position - transform.position;
		
		
		if(offset.magnitude > maxDistance)
		{
			tempPos = target.transform.position + targetOffset;
		}
		else
		{
			// targetOffset is added unscaled every frame, on top of followSpeed times the gap.
			tempPos += offset*followSpeed + targetOffset;
		}
		
		transform.position = tempPos;
	
	
	}
	
	/// <summary>
	/// Keeps at most len items, newest at index 0, dropping the last one when full.
	/// </summary>
	void InsertList(List<float> li, float fl, int len)
	{
		if (li.Count == len)
			li.RemoveAt(len-1);		
		
		li.Insert(0, fl);
	}
	
	/// <summary>
	/// Returns the mean; an empty list gives 0/0, which is NaN.
	/// </summary>
	float MiddleList(List<float> li)
	{
		float mid = 0;
		
		for(int i = 0; i < li.Count; i++)
		{
			mid += li[i];	
		}
		
		return (mid/li.Count);
	}
}
