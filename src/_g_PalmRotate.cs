/*
 * Starts the palmLeaves animation at a random offset of 0 to 89.1 seconds.
 */
using UnityEngine;

public class _g_PalmRotate : MonoBehaviour {

public void Init() {
	animation["palmLeaves"].time = Random.Range(0,100)*0.9f;
	}
}
