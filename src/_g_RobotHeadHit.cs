/*
 * A player or bonus cube hit adds a small camera shake, then destroys this component so it fires
 * only once.
 */
using UnityEngine;

public class _g_RobotHeadHit : MonoBehaviour {

	void Start () {
	
	}
	
	public void OnCollisionEnter(Collision col) {
	if(col.gameObject.CompareTag("Player") || col.gameObject.CompareTag("BonusCube")) {
			 Camera.mainCamera.gameObject.AddComponent<_c_Shake>();
			 Camera.mainCamera.gameObject.GetComponent<_c_Shake>().StartShake(0.4f, 0.008f);
			 Destroy(this);
			
			}
	}
}
