/*
 * Runs the level lifecycle as a state machine: callers raise Events through OnEvent, which loads,
 * starts, pauses and ends levels and sets States. A level loads in three steps. LoadNewLevel
 * pauses time and asks SceneManager for the scene, the LevelLoaded event finds LevelMain and loads
 * the background, and BackgroundLevelLoaded attaches the environment and starts play. A win or
 * fail switches to WaitToShowResult, Update counts time until ShowResult runs, and the level is
 * destroyed shortly after. The level index and name are static and index
 * SettingsManager.LevelOrder.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

	public class GameManager : MonoBehaviour
	{
		public enum LevelTestModes
		{
			StartFullGame,		//default mode for development
			LevelTestNoGui,		//loads only the level scene and runs test
			FullGuiJumpToLevel,	//loads full gui and sets the level to _currentLevel
			None
		}
		
		/// <summary>
		/// Read only in LevelCheck, which acts just for LevelTestNoGui and FullGuiJumpToLevel.
		/// Other modes do nothing there.
		/// </summary>
		public static LevelTestModes CurrentLevelTestMode = LevelTestModes.None;
		
		public static string EnvironmentScene = "LevelEnvironment";
		
		//this is the main level script, script instantiates on load
		public LevelMain _levelMain;
		
		public enum States
		{
			Initialising,
			LoadingLevelScene,
			LoadingLevelBackground,
			Start, 
			LevelSelect,
			Briefing,
			Ingame,
			IngameMenu,
			WaitToShowResult,
			Result,
			Paused
		};
	
		public enum Events
		{
			Init,
			LevelLoaded,
			BackgroundLevelLoaded,
			Pause,
			UnPause,
			ResultWin,
			ResultFail,
			ReloadLevel,
			UnloadLevel
		};
		
		private States _currentState;
		private States _storedState;
		private static String _levelName;
		
		/// <summary>
		/// Zero-based index into SettingsManager.LevelOrder, and -1 until a level is chosen.
		/// </summary>
		private static int _currentLevel = -1;
		
		public string result;
	
		/// <summary>
		/// Seconds to wait before the result screen, and the time counted so far. The result events
		/// set both together.
		/// </summary>
		private float waitTime;
		private float wait;
	
		public States CurrentState { get { return _currentState; } }	
		
		public static int CurrentLevel { get { return _currentLevel; } set { _currentLevel = value;} }

		public static String LevelName { get { return _levelName; } set { _levelName = value;} }
	
		/// <summary>
		/// When true, Init takes the level-test path in LevelCheck instead of opening the GUI menu.
		/// </summary>
		public static bool LoadedFromLevel = false;
		private string myName = "GameManager";
		 
		#region base methods
	
		private static GameManager _instance;
		public static GameManager Instance
		{
			get
			{
				if(_instance == null)
				{
					_instance = FindObjectOfType(typeof(GameManager)) as GameManager;
				}
				return _instance;
			}
		}
		
		public void Init()
		{
			OnEvent(Events.Init);
			if(LoadedFromLevel == true){
				LevelCheck();
			}else{
				GUIRoot.Instance.ShowOnInit = false;
				GUIRoot.Instance.Init();
				GUIRoot.Instance.TriggerEvent("readyToPlay");
			}
			
			
			//hide the Unity Laoder when init finished
			StartCoroutine(HideLoader());
			
		}
		
		private IEnumerator HideLoader() {
			// Short delay before revealing the game, and only the Flash Player build calls
			// showGame.
			yield return new WaitForSeconds(.1f);
			
			if(Application.platform == RuntimePlatform.FlashPlayer ) {
				
				CoolCubes.getInstance().showGame();
				
			}
				
			
		}
		
		private void Awake()
		{
			DontDestroyOnLoad(this);
		}
		#endregion
		
		private void Update()
		{
			if(_currentState == States.WaitToShowResult)
			{
				wait += Time.deltaTime;
				// Leaving WaitToShowResult before calling ShowResult makes it run only once. After
				// a win, waitTime is 3, so about three seconds of deltaTime pass first.
				if(wait >= waitTime)
				{
					_currentState = States.Result;
					ShowResult();
				}
			}
		}
		
		private void LevelCheck()
		{
			//when LevelTestNoGui is checked, we just load the level scene, no background
			if(CurrentLevelTestMode == LevelTestModes.LevelTestNoGui)
			{
				// Array.IndexOf gives -1 when the scene name is not in LevelOrder.
				_currentLevel = Array.IndexOf(SettingsManager.Instance.LevelOrder, _levelName);
				OnEvent(Events.LevelLoaded);
			}
			
			//full gui jump to level
			if(CurrentLevelTestMode == LevelTestModes.FullGuiJumpToLevel)
			{
				GUIRoot.Instance.ShowOnInit = false;
				GUIRoot.Instance.Init();
				GUIRoot.Instance.TriggerEvent("openLevel", Array.IndexOf(SettingsManager.Instance.LevelOrder, _levelName));
			}
		}

		public void LoadNewLevel(int tID)
		{
			TimeManager.TimePaused(true);
			result = string.Empty;
			//check if same level is running
			if(_currentLevel != tID)
			{
				_currentLevel = tID;
			}else{
			}
			
			
			//destroy level if it exists
			if(_levelMain != null)
			{
				_levelMain.Kill();
				_levelMain = null;
			}
			
			
			// Throws if tID lies outside LevelOrder.
			_levelName = SettingsManager.Instance.LevelOrder[_currentLevel];
			
			SetState(GameManager.States.LoadingLevelScene);
			SceneManager.Instance.LoadNewLevel(_levelName);
			
		}
		
		private void UnloadLevel()
		{	
			if(_levelMain != null)
			{
				_levelMain.Kill();
				//kill and delete the background in the scene
				Destroy(_levelMain.gameObject);
				_levelMain = null;
			}
		}
		
		private void ReloadLevel()
		{
			// Reloads the same index, and LoadNewLevel loads its scene again.
			LoadNewLevel(_currentLevel);
		}

		private void OpenNextLevel()
		{
			GameProgress.Instance.OpenNextLevel(_currentLevel);
		}
		
		public void LoadLevelBackground()
		{
			//find the levelmain script on the level prefab we just loaded, save it!
			_levelMain = FindObjectOfType(typeof(LevelMain)) as LevelMain;
			ScoreManager.Instance.Reset();
			//show the background
			SceneManager.Instance.LoadLevelBackGround();
		}

		private void ShowResult()
		{
			SetState(GameManager.States.Result);
			// The level is destroyed 0.7 seconds later, and the null check there covers an unload
			// that happened in between.
			StartCoroutine(KillLevel());
			SoundManager.Instance.Reset();
			if(result == "win"){
				SoundManager.Instance.EventCall("winResult");
			}else{
				SoundManager.Instance.EventCall("failResult");
			}
			GUIRoot.Instance.TriggerEvent("showResult");
		}
		
		private IEnumerator KillLevel()
		{
			yield return new WaitForSeconds(0.7f);
			//kill level
			if(_levelMain != null)
				{
			_levelMain.Kill();
			//kill and delete the background in the scene
			Destroy(_levelMain.gameObject);
			_levelMain = null;
			}
		}
		
		private IEnumerator CameraWait()
		{
			yield return new WaitForSeconds(0.5f);
			GUIRoot.Instance.TriggerEvent("inGame");
			SoundManager.Instance.EventCall("start");
			SoundManager.Instance.EventCall("atmo");
		}
		
		#region event
		public void OnEvent(Events e)
		{
			switch(e){
				
			case Events.Init:
				SetState(States.Initialising);
				break;
			case Events.LevelLoaded:
				GUIRoot.Instance.Init();
				LoadLevelBackground();
				SetState(States.LoadingLevelBackground);
				
				break;
			case Events.BackgroundLevelLoaded:	
				//find level environment and connect it to scene, scene has to be loaded first!
				GameObject levelEnvironment = GameObject.Find ("_LevelEnvironment");
				levelEnvironment.transform.parent = _levelMain.transform;
				
				//call init
				_levelMain.LevelInit();
				//start level play
				TimeManager.TimePaused(false);
				
				_levelMain.LevelRun();
				
				
				SetState(States.Ingame);
				StartCoroutine(CameraWait());
				break;
			case Events.Pause:
				// The state before pausing is kept so that UnPause can restore it.
				_storedState = _currentState;
				SetState(States.Paused);
				TimeManager.TimePaused(true);
				break;
				
			case Events.UnPause:
					
				TimeManager.TimePaused(false);
				
				// Restored directly rather than through SetState.
				_currentState = _storedState;			
			
				break;
			
			case Events.ResultWin:
				result = "win";
				// Winning at index 1 calls LearnBreak, but only while breakLearned is not yet 1.
				if(_currentLevel == 1 && GameProgress.Instance.breakLearned != 1){
					GameProgress.Instance.LearnBreak();
				}
				ScoreManager.Instance.LevelWin();
				GUIRoot.Instance.TriggerEvent("levelWin");
				// Unlocks the next level before the result screen. GameProgress skips this for the
				// last level and for the last level of the first half.
				OpenNextLevel();
				SetState(States.WaitToShowResult);
				waitTime = 3f;
				wait = 0f;

				break;
			
			case Events.ResultFail:
				ScoreManager.Instance.FailScore();
				GUIRoot.Instance.TriggerEvent("levelFail");
				result = "fail";
				waitTime = 2f;
				wait = 0f;
				SetState(States.WaitToShowResult);
				break;
			
			case Events.ReloadLevel:
				ReloadLevel();
				break;
				
			case Events.UnloadLevel:
				
				UnloadLevel();
				SoundManager.Instance.Reset();
				SoundManager.Instance.ClearPaused();
				SetState(States.LevelSelect);
				break;
			}
		}
		
		#endregion
		
		private void SetState(States s)
		{
			// Only the listed states are stored. Start, Briefing and IngameMenu have no case, so
			// passing them leaves _currentState unchanged.
			switch(s){
				
			case States.Initialising:
				_currentState = s;
				
				break;
			case States.Paused:
				_currentState = s;
				
				break;
			case States.Ingame:
				_currentState = s;
				
				break;
			case States.LoadingLevelScene:
				_currentState = s;
				break;
			case States.LoadingLevelBackground:
				_currentState = s;
				break;
			case States.WaitToShowResult:
				_currentState = s;
				break;
			case States.LevelSelect:
				_currentState = s;
				break;
				
			case States.Result:
				_currentState = s;
				
				break;
			}
		}
		
	}
