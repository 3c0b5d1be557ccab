/*
 * A player or bonus cube hit removes this object's rigidbody, plays the robot animation and starts
 * BossFight with a 6-second wait.
 */
using UnityEngine;

public class _g_RobotFallsFlat : MonoBehaviour {

GameObject robot;

public void Init() {
		robot = GameObject.Find("!!Robot").gameObject;
	}


public void OnCollisionEnter(Collision col) {
	if(col.gameObject.CompareTag("Player") || col.gameObject.CompareTag("BonusCube")) {
		Destroy(gameObject.rigidbody);
		robot.animation.Play();
		_g_LevelController.Instance.BossFight(6);
		
		}
	}

}
