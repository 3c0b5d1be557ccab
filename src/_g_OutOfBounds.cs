/*
 * Trigger volume that sends the player into the level controller's out-of-bounds respawn wait.
 */
using UnityEngine;

public class _g_OutOfBounds : MonoBehaviour {
	
	_g_PlayerController player;
	_c_FollowCamera gameCamera;
	public float waitTime = 1;
	
	void Init() {
	player = GameObject.Find("__player").GetComponent<_g_PlayerController>();
	gameCamera = GameObject.Find("_GameCamera").GetComponent<_c_FollowCamera>();
	// Layer 2 is Unity's built-in Ignore Raycast layer.
	gameObject.layer = 2;
	}
	
	void OnTriggerEnter(Collider collider) {
	if(Time.timeScale < 0.1f) return;
	if(collider.CompareTag("Player")) {
		_g_LevelController.Instance.OutOfBounds(waitTime);
		}
	}
}
