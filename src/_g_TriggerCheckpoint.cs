/*
 * Init reads the _CheckPointSpawnGizmo child's position once. Every physics step the Player stays
 * inside, that stored position goes to Checkpoint, so later moves of the child are ignored.
 */
using UnityEngine;

public class _g_TriggerCheckpoint : MonoBehaviour 
{										
	Vector3 spawnPos;
	_g_PlayerController playerController;

	public void Init() 
	{
		spawnPos = transform.FindChild("_CheckPointSpawnGizmo").gameObject.transform.position;
		playerController = GameObject.Find("__player").GetComponent<_g_PlayerController>();
	}
	
	void OnTriggerStay(Collider collider)
	{
		if (collider.gameObject.CompareTag("Player"))
			playerController.Checkpoint(spawnPos);
	}
}
