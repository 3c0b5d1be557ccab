/*
 * When the player or a bonus cube hits this object, its Rigidbody becomes non-kinematic and uses
 * gravity, so the object falls.
 */
using UnityEngine;

public class _g_DropPlateWhenHit : MonoBehaviour {

	GameObject level;
	
	public GameObject myRoot;
	
	_g_HeadDrop head;
	_c_FollowCamera cameraScript;
	
	public void Init()
	{

	}
	public void OnCollisionEnter(Collision col)
	{	
		if(col.gameObject.CompareTag("Player") || col.gameObject.CompareTag("BonusCube"))
		{
			gameObject.rigidbody.useGravity = true;
			gameObject.rigidbody.isKinematic = false;
		}
	}
}
