/*
 * Holds settings for two clips, each with its own speed and wrap mode. Init gives the target an
 * Animation component and, if it has no Rigidbody, adds a kinematic one without gravity.
 */
using UnityEngine;

public class _g_BullseyeToggleTrigger : MonoBehaviour
{
	public float aniSpeedA = 1;
	public float aniSpeedB = 1;

	public enum modeTypes{queue,toggle}
	public modeTypes playMode;
	public AnimationClip aniClipA;
	public WrapMode wrapModeA;
	public AnimationClip aniClipB;
	public WrapMode wrapModeB;
	public GameObject gameobject;
	
	public bool multiTrigger;
	
	bool triggered = false;

	public void Init()
	{
		if(!gameobject.GetComponent<Animation>())
			gameobject.AddComponent<Animation>();
		
		if(!gameobject.GetComponent<Rigidbody>())
		{
			gameobject.AddComponent<Rigidbody>();
			gameobject.rigidbody.isKinematic = true;
			gameobject.rigidbody.useGravity = false;
		}
	}
}
