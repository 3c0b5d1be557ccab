/*
 * HitGround calls StartShake(2.5, 0.12) on a newly added camera shake component and plays the
 * robot and arm fall sounds.
 */
using UnityEngine;

public class _g_RobotFallEvent : MonoBehaviour {

public void Init() {
		
	}
	
public void HitGround(){

 Camera.mainCamera.gameObject.AddComponent<_c_Shake>();
 Camera.mainCamera.gameObject.GetComponent<_c_Shake>().StartShake(2.5f, 0.12f);
 SoundManager.Instance.EventCall("robotFall");
 SoundManager.Instance.EventCall("armFall");
 
}

}
