/*
 * Launches a Player or BonusCube that has a non-kinematic Rigidbody along the up axis of child
 * ForceVector, at power. It also sends the speedPad sound event and spawns the speed-pad particle
 * at the object.
 */
using UnityEngine;

public class _g_TriggerSpeedPads : MonoBehaviour 
{
	Vector3 forceDir;
	Vector3 cubeVelStore;
	public float power = 25;
	GameObject particleGO;
	string SoundEvent = "speedPad";

	public void Init() 
	{
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;
		
		if (collider.gameObject.CompareTag("Player") || collider.gameObject.CompareTag("BonusCube"))
		{
			// Read on each entry, so rotating ForceVector takes effect for the next launch. The
			// child is also looked up for objects without a Rigidbody.
			forceDir = gameObject.transform.FindChild("ForceVector").transform.up;

			if (!collider.gameObject.GetComponent<Rigidbody>())
				return;
	
			if (collider.gameObject.rigidbody.isKinematic)
				return;

			cubeVelStore = collider.gameObject.rigidbody.velocity;
			// Falling speed is dropped first: (3, -4, 0) with up and power 25 becomes (3, 25, 0).
			if (cubeVelStore.y<0)
				cubeVelStore.y = 0;

			collider.gameObject.rigidbody.velocity = cubeVelStore + forceDir*power;

			if (SoundEvent != string.Empty)
				SoundManager.Instance.EventCall(SoundEvent);

			//---particle---
			particleGO = CFX_SpawnSystem.GetNextObject(_g_ParticleReferencer.Instance.speedPadParticle, true);
			particleGO.transform.position = collider.gameObject.transform.position;

		}
	}
}
