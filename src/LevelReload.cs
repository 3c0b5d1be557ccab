/*
 * Hit shows a full-width RESTART button, 60 high, only while beenHit is false and no object named
 * MAINGUI exists. OnGUI draws the button from mid-screen down, and pressing it reloads the current
 * scene by name.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LevelReload : MonoBehaviour 
{	
	Rect areaPosition;
	public Rect buttonPosition;
	public GUIStyle style;
	bool showLocal;
	bool beenHit = true;
	
	public void Hit()
	{
		if(!beenHit)
		{
			if(GameObject.Find("MAINGUI"))
			{
			}
			else
			{
				beenHit = true;
				showLocal = true;
				style.stretchWidth = true;
				style.fixedHeight = 60;
			}
		}
	}
	
	void OnGUI()
	{
		if(showLocal)
		{
			areaPosition = new Rect(0f, Screen.height/2, Screen.width, Screen.height);
			
			GUILayout.BeginArea(areaPosition);
			if(GUILayout.Button("RESTART", style))
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
			
			GUILayout.EndArea();
		}
	}
}
