/*
 * Spawns a copy of a prefab at a marker and parents it under "_Level" when a player or bonus cube
 * hits this object. With ShowSpawnObject, the copy is spawned frozen ahead of time and the hit
 * releases it; otherwise the hit spawns it directly. Init must run first.
 */
using UnityEngine;

public class _g_BullseyeTrigger : MonoBehaviour
{
	bool triggered;
	public GameObject spawnPosition;
	public GameObject objectToSpawn;
	
	public bool ShowSpawnObject;
	GameObject spawnObject;
	
	GameObject empty;
	GameObject level;
	
	public bool multiTrigger=true;
	
	public GameObject particleFX;
	private GameObject particleGO;

	public float deadtime = -1;
	public float wait = 0.2f;
	
	private string SoundEvent = "bullseye";
	public bool playOwnAnimation = true;
		
	public void Init()
	{
		if(!spawnPosition || !objectToSpawn)
		{
			Destroy(gameObject);
		}
		level = GameObject.Find("_Level").gameObject;
		
		if(ShowSpawnObject)
		{
			// Starting the timer at wait makes the first frozen copy appear on the next Update.
			deadtime = wait;
		}
	}
	private void Update()
	{
		// With wait at 0.2, a hit sets deadtime to 0, and about 0.2 seconds later a new frozen
		// copy appears and triggered clears. This happens only when multiTrigger restarted the
		// timer.
		if(deadtime >= 0)deadtime += Time.deltaTime;
		if(deadtime >= wait)
		{
			deadtime = -1;
			
			if(ShowSpawnObject)
			{
				SpawnObject();
				Freeze();
				triggered = false;
			}
		}
	}
	private void Freeze()
	{
		spawnObject.rigidbody.useGravity = false;
		spawnObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
	}
	private void Unfreeze()
	{
		spawnObject.rigidbody.useGravity = true;
		spawnObject.rigidbody.constraints = RigidbodyConstraints.None;
	}
	private void SpawnObject()
	{
		if(multiTrigger)triggered = false;
		spawnObject = Instantiate(objectToSpawn, spawnPosition.transform.position, spawnPosition.transform.rotation) as GameObject;
		spawnObject.transform.parent = level.transform;
	}
	public void OnCollisionEnter(Collision col)
	{	
		if(triggered && !multiTrigger)return;
		
		if(triggered)return;
		
		if(col.gameObject.CompareTag("Player") || col.gameObject.CompareTag("BonusCube"))
		{
			if(deadtime != -1)return;

			triggered = true;
			
			if(ShowSpawnObject)
				Unfreeze();
			else
				SpawnObject();
			
			if(multiTrigger)deadtime = 0;
			
			if(SoundEvent != string.Empty)
			{
				SoundManager.Instance.EventCall(SoundEvent);
			}
			
			if(playOwnAnimation)gameObject.animation.Play();
			
			if(particleFX)
			{
				particleGO=CFX_SpawnSystem.GetNextObject(particleFX,true);
				particleGO.transform.position = transform.position;
			}
		}
	}
}
