/*
 * Init caches the main camera, touchHelpHandDummy and __player's controller. While the Player
 * stays inside, the hand faces the camera and is shown only above minSpeed with touchMelt off, and
 * hidden otherwise. Exit always hides it.
 */
using UnityEngine;

public class _g_TutorialTrigger : MonoBehaviour 
{
	GameObject brakeHand;
	Transform brakeHandTrans;
	Transform cameraTrans;
	bool handIsVisible;
	public float minSpeed = 5;
	_g_PlayerController playerScript;
	
	public void Init() 
	{
		cameraTrans = Camera.mainCamera.transform;
		// GameObject.Find only returns active objects, so the hand must be active when Init runs.
		brakeHand = GameObject.Find("touchHelpHandDummy").gameObject;
		brakeHandTrans = brakeHand.transform;
		playerScript = GameObject.Find("__player").GetComponent<_g_PlayerController>();
	}
	
	void OnTriggerStay(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;

		if (collider.CompareTag("Player"))
		{
			// Turned before the speed check, so it keeps facing the camera even while hidden.
			brakeHandTrans.LookAt(cameraTrans.position);

			if (collider.gameObject.rigidbody.velocity.magnitude > minSpeed && !playerScript.touchMelt)
			{
				// The handIsVisible flag limits SetActive to changes of state instead of every
				// physics step.
				if (!handIsVisible)
				{
					handIsVisible = true;
					brakeHand.SetActive(true);
				}
			}
			else if (handIsVisible)
			{
				handIsVisible = false;
				brakeHand.SetActive(false);
			}
		}
	}

	void OnTriggerExit(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;

		if (collider.CompareTag("Player"))
		{
			handIsVisible = false;
			brakeHand.SetActive(false);
		}
	}
}
