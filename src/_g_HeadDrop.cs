/*
 * Counts target hits; the second hit starts the boss fight with 3f and plays this object's
 * animation, only once.
 */
using UnityEngine;

public class _g_HeadDrop : MonoBehaviour {

	int hitCount = 0;
	bool hasBeenHit = false;

	public void Init()
	{

	}
	public void TargetHit()
	{
		if(hasBeenHit)return;

		hitCount++;
		
		if( hitCount >= 2 )
		{
			hasBeenHit = true;
			_g_LevelController.Instance.BossFight(3f);
			gameObject.animation.Play();
		}
	}

}
