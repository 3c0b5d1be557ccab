/*
 * Plays an animation on a target object when a player or bonus cube hits this object. It can also
 * play this object's own animation, a sound event and a pooled particle effect. Init must run
 * first: it checks the target, gives it an Animation component, removes its existing clips unless
 * the default animation is used, and adds a kinematic Rigidbody. Each hit starts a deadtime timer,
 * and further hits are ignored for about 0.2 seconds.
 */
using UnityEngine;

public class _g_BullseyeAnimationTrigger : MonoBehaviour
{

	public float aniSpeed = 1;
	bool triggered = false;

	private bool RemoveOldAni = true;
	public AnimationClip aniClip;
	public WrapMode mode;
	public GameObject aniGameObject;

	
	public bool multiTrigger;
	public bool useDefaultAnimation;
	
	public GameObject particleFX;
	private GameObject particleGO;
	
	private string SoundEvent = "bullseye";
	
	/// <summary>
	/// A negative value means idle; from zero, Update counts it up and sets it back to -1 once it
	/// reaches 0.2.
	/// </summary>
	public float deadtime = -1;

	public void Init()
	{
		if(useDefaultAnimation)
			RemoveOldAni = false;
		
		if(!aniGameObject)
		{
			Debug.Log("NO TARGET GAMEOBJECT FOUND---------------------");
			Destroy(this);
			return;
		}
		if(useDefaultAnimation)
		{
			if(!aniGameObject.GetComponent<Animation>())
			{
				Debug.Log("NO ANIMATION COMPONENT FOUND---------------------");
				Destroy(this);
			}
		}
		else
		{
			if(!aniClip)
			{
				Debug.Log("NO ANIMATION CLIP FOUND---------------------");
				Destroy(this);
			}
			
			if(!aniGameObject.GetComponent<Animation>())
				aniGameObject.AddComponent<Animation>();
		}

		if(RemoveOldAni)
		{
			// Removes every clip, so only the "trigger" clip added on a hit will play.
			foreach(AnimationState state in aniGameObject.animation)
				aniGameObject.animation.RemoveClip(state.name );
		}
		if(!aniGameObject.GetComponent<Rigidbody>())
		{
			aniGameObject.AddComponent<Rigidbody>();
			aniGameObject.rigidbody.isKinematic = true;
			aniGameObject.rigidbody.useGravity = false;
		}
	}
	private void Update()
	{
		if(deadtime >= 0)deadtime += Time.deltaTime;
		if(deadtime >= 0.2f)deadtime = -1f;
	}
	public void OnCollisionEnter(Collision col)
	{	
		if(triggered && !multiTrigger)return;
		if(col.gameObject.CompareTag("Player") || col.gameObject.CompareTag("BonusCube"))
		{
			triggered = true;
			// The triggered flag is already set here, so with multiTrigger off, a hit ignored
			// during the dead time still blocks all later hits.
			if(deadtime != -1)return;
			deadtime = 0f;
			aniGameObject.animation.animatePhysics = true;
			if(!useDefaultAnimation)
			{
				aniGameObject.animation.AddClip(aniClip, "trigger");
				aniGameObject.animation.Play("trigger");
			}
			else
			{
				aniGameObject.animation.Play();
			}

			aniGameObject.animation.wrapMode=mode;
			
			if(SoundEvent != string.Empty)
			{
				SoundManager.Instance.EventCall(SoundEvent);
			}

			foreach(AnimationState state in aniGameObject.animation)
			{
				state.speed = aniSpeed;
			}
			gameObject.animation.Play();
			
			
			if(particleFX)
			{
				particleGO=CFX_SpawnSystem.GetNextObject(particleFX,true);
				particleGO.transform.position = transform.position;
			}
			
		}
	}
}
