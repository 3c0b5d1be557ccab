/*
 * Removes only this component, not its GameObject, when it receives an Init message.
 */
using UnityEngine;

public class Destroy : MonoBehaviour 
{
	void Init()
	{
		Destroy(this);
	}
}
