/*
 * Init caches child _CameraLookTo, __player's controller, aimHelper and the main camera's
 * _c_FollowCamera, and must run before the Player enters. On entry it sets the camera's look speed
 * and turns aimHelper to the child's yaw, clamped to 180 ± camTurnmax.
 */
using UnityEngine;

public class _g_TriggerCameraLookTo : MonoBehaviour 
{										
	Transform lookToTrans;
	_g_PlayerController playerController;
	_c_FollowCamera cameraController;
	GameObject aimHelper;
	Transform aimHelperTrans;
	float speed = 2f;

	public void Init() 
	{
		lookToTrans = transform.FindChild("_CameraLookTo").gameObject.transform;
		playerController = GameObject.Find("__player").GetComponent<_g_PlayerController>();
		aimHelper = GameObject.Find("aimHelper").gameObject;
		aimHelperTrans = aimHelper.transform;
		cameraController = Camera.mainCamera.GetComponent<_c_FollowCamera>();
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.CompareTag("Player"))
		{
			cameraController.SetLookToTriggerSpeed(speed);
			
			Vector3 euler = lookToTrans.eulerAngles;
						
			// With camTurnmax 30, a yaw of 250 becomes 210 and a yaw of 100 becomes 150.
			if (euler.y > 180 + playerController.camTurnmax)
				euler.y = 180 + playerController.camTurnmax;
		
			if (euler.y < 180 - playerController.camTurnmax)
				euler.y = 180 - playerController.camTurnmax;

			aimHelper.transform.eulerAngles = new Vector3(0, euler.y, 0);
		}
	}
}
