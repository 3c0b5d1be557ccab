/*
 * Reaches the scene's LevelMain through a lazily found static instance. If Awake finds no Main, it
 * pauses time, flags GameManager.LoadedFromLevel and asks SceneManager to load using
 * currentTestMode. LevelInit and LevelRun broadcast Init and Run to this object and its children;
 * objects without a receiver are skipped.
 */
using System.Collections.Generic;

using UnityEngine;

public class LevelMain : MonoBehaviour 
{
	private static LevelMain _instance;
	public Material lightMat;

	/// <summary>
	/// _s_BumpSound looks up collider.GetInstanceID() here to get the name of the object it hit.
	/// </summary>
	Dictionary<int, GameObject> _mainObjects = new Dictionary<int, GameObject>();
	public Dictionary<int, GameObject> MainObjects
	{
		get{return (_mainObjects);}
	}

	public static LevelMain Instance
	{
		get 
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(LevelMain)) as LevelMain;
			}
			
			return _instance;
		}
	}
	
	public string myName = "LevelMain";
	public GameManager.LevelTestModes currentTestMode  ;
	void Awake()
	{
		Main main = FindObjectOfType(typeof(Main)) as Main;
		
		if(main == null)
		{
			TimeManager.TimePaused(true);
			GameManager.LoadedFromLevel = true;
			SceneManager.Instance.LoadFromLevel(currentTestMode);
		}
	}

	public void LevelInit()
	{
		BroadcastMessage("Init", SendMessageOptions.DontRequireReceiver);
	}

	public void LevelRun()
	{
		BroadcastMessage("Run", SendMessageOptions.DontRequireReceiver);
	}

	public void Kill()
	{
	 
	}
}
