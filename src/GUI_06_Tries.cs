/*
 * Shows the remaining tries; UpdateGUI adds one and then calls Decrease, so the label matches
 * TriesLeft.
 */
using UnityEngine;

public class GUI_06_Tries : MonoBehaviour 
{
	public int tries = 0;

	void UpdateGUI()
	{
		tries = ScoreManager.Instance.TriesLeft + 1;
		Decrease();
	}

	public void Decrease()
	{
		tries--;
		GetComponentInChildren<UILabel>().text = tries.ToString();
	}
}
