/*
 * Init looks up the head, level and camera objects. A hit by the player or a bonus cube then
 * shakes the main camera, moves myRoot under "_Level" and lets it fall, and reports the hit to the
 * head. It also stops the hitter and removes this component, so it fires only once.
 */
using UnityEngine;

public class _g_DropWhenHit : MonoBehaviour {

	GameObject level;
	
	public GameObject myRoot;
	
	_g_HeadDrop head;
	_c_FollowCamera cameraScript;
	
	GameObject particleGO;
	
	public void Init()
	{
		head = GameObject.Find("Head").gameObject.GetComponent<_g_HeadDrop>();
		level = GameObject.Find("_Level").gameObject;
		
		
		cameraScript = GameObject.Find("_GameCamera").GetComponent<_c_FollowCamera>();
	}
	public void OnCollisionEnter(Collision col)
	{	
		if(col.gameObject.CompareTag("Player") || col.gameObject.CompareTag("BonusCube"))
		{
			Camera.mainCamera.gameObject.AddComponent<_c_Shake>();
			
			Camera.mainCamera.gameObject.GetComponent<_c_Shake>().StartShake(0.4f, 0.008f);
			
			Destroy(gameObject.rigidbody);
			
			myRoot.transform.parent=level.transform;
			
			myRoot.rigidbody.useGravity=true;
			myRoot.rigidbody.isKinematic=false;
			
			myRoot.animation.enabled=false;
			
			head.TargetHit();
			
			SoundManager.Instance.EventCall("armFall");
			
			col.gameObject.rigidbody.velocity = Vector3.zero;
			
			Destroy(this);
		}
	}
}
