/*
 * On Start, moves ringAnimation01Reverse to offset seconds so each ring runs out of phase.
 */
using UnityEngine;

public class _g_ringAniOffset : MonoBehaviour 
{	
	public float offset;

	void Start()
	{
		animation["ringAnimation01Reverse"].time = offset;
	}
}
