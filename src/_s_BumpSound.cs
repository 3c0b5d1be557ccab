/*
 * Init caches __player's controller and sets hasInit, after which FixedUpdate records the player's
 * speed every physics step. When the player is at 5 or faster as something enters, it sends a bump
 * to SoundManager. The call carries the recorded speed, remapped over 0 to 60, and the hit
 * object's name from LevelMain.MainObjects.
 */
using UnityEngine;

public class _s_BumpSound : MonoBehaviour 
{
	_g_PlayerController playerScript;

	float angleBetween;
	float minTriggerAngle = 30;
	float lastVelocity;
	float minTriggerVelocity = 5;	
	bool hasInit = false;
	string lastCollision = string.Empty;
	float maxVelocity = 60f;

	void Init()
	{
		hasInit = true;
		playerScript = GameObject.Find("__player").gameObject.GetComponent<_g_PlayerController>();
	}

	void FixedUpdate()
	{
		if (Time.timeScale<.1f)
			return;

		if (!hasInit)
			return;

		// This stored speed comes from the latest FixedUpdate and can differ from the rb.velocity
		// checked on entry.
		lastVelocity = playerScript.rb.velocity.magnitude;
	}

	void OnTriggerEnter(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;


		if (playerScript.rb.velocity.magnitude >= minTriggerVelocity)
		{
			if (LevelMain.Instance.MainObjects.ContainsKey(collider.GetInstanceID()))
			{
				//---getting Collsion object name to play sound on that object---
				lastCollision = LevelMain.Instance.MainObjects[collider.GetInstanceID()].name;
			}
			else
			{
				// Colliders not registered in MainObjects pass an empty name.
				lastCollision = string.Empty;
			}

			SoundManager.Instance.EventCall("bump", MathHelp.Remap(lastVelocity, 0, maxVelocity, 0, 1), lastCollision);
		}
	}
}
