/*
 * On Start, sets every animation state's time and speed. StartPercentage is a fraction of the
 * clip, not a percent: 0.25 of a 2-second clip starts at 0.5 seconds.
 */
using UnityEngine;

public class _h_AnimationSpeed_n_Offset : MonoBehaviour 
{
	
	public float StartPercentage;
	public float Speed =1f;
	
	void Start()
	{
		foreach(AnimationState state in animation)
		{	
			float animLength = state.length;
			state.time = animLength* StartPercentage;
			state.speed = Speed;
		}
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
