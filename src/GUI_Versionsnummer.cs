/*
 * Writes the release version from the settings into this object's label on start.
 */
using UnityEngine;

public class GUI_Versionsnummer : MonoBehaviour 
{
	void Start()
	{
		GetComponent<UILabel>().text = ( SettingsManager.Instance.releaseVersion ).ToString();
	}
}
