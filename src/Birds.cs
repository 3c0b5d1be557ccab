/*
 * Offsets each bird's animation start time and speed randomly at startup.
 */
using UnityEngine;

public class Birds : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.animation["Take 001"].time = Random.Range(0,1000)/100f;
		// Integer Range excludes 100, so speed spans 0.9 to 1.89.
		gameObject.animation["Take 001"].speed = 0.9f+Random.Range(0,100)/100f;
	}
}
