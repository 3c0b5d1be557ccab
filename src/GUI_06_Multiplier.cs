/*
 * Each UpdateGUI resets the display to x1, and each Increase call raises it by the settings factor
 * and shows the new value.
 */
using UnityEngine;

public class GUI_06_Multiplier : MonoBehaviour 
{
	float multiplier = 0;

	public void UpdateGUI()
	{
		multiplier = 1f;
		GetComponent<UILabel>().text = "x" + multiplier.ToString();
	}

	public void Increase()
	{
		multiplier += SettingsManager.Instance._scoreMultiFactor;
		GetComponent<UILabel>().text = "x" + multiplier.ToString();
	}
}
