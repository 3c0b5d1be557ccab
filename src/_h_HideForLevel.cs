using UnityEngine;

/// <summary>
/// On Init, destroys this object when the level is strictly above levelStart, or strictly below it
/// when biggerThan is false. Level 11 stays either way.
/// </summary>
public class _h_HideForLevel : MonoBehaviour 
{
	public int levelStart = 11;
	public bool biggerThan = true;

	void Init()
	{
		if (biggerThan)
		{
			if (GameManager.CurrentLevel > levelStart)
				Destroy(gameObject);
		}
		else
		{
			if (GameManager.CurrentLevel < levelStart)
				Destroy(gameObject);
		}
	}
}
