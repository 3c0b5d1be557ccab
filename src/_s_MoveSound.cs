/*
 * While any collider stays inside, sends the player's speed, remapped over 0 to 60, to PlayerMove;
 * exit sends 0. There is no tag check.
 */
using UnityEngine;

public class _s_MoveSound : MonoBehaviour 
{
	_g_PlayerController playerScript;
	float maxVelocity = 60f;

	void Init()
	{
		playerScript = GameObject.Find("__player").gameObject.GetComponent<_g_PlayerController>();
	}

	void OnTriggerStay(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;

		// Speeds of 0.2 or less count as still and send 0.
		if (playerScript.rb.velocity.magnitude > .2f)
		{
			SoundManager.Instance.PlayerMove(MathHelp.Remap(playerScript.rb.velocity.magnitude, 0, maxVelocity, 0, 1));
		}
		else
		{
			SoundManager.Instance.PlayerMove(0);
		}
	}

	void OnTriggerExit(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;

		SoundManager.Instance.PlayerMove(0);
	}
}
