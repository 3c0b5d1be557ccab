/*
 * Keeps one persistent GUI controller that swaps the game's screens. Init collects the scene's
 * panel objects into guiStates. SetGUIState hides the panels through ResetGuiState, shows the ones
 * for the requested state, stores the new state and broadcasts UpdateGUI so child widgets refresh
 * themselves. TriggerEvent turns game events into state changes or direct calls on the ingame HUD
 * widgets. NewLevel shows the loading screen and arms a timer that Update polls each frame before
 * it fires "openLevel". Init must run before SetGUIState, because guiStates is only built there.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUIRoot : MonoBehaviour
{
	public bool initialised;
	public static bool debug = true;
	/// <summary>
	/// Set true on levelWin and levelFail, false on inGame and showResult; while true the Android
	/// back button is ignored.
	/// </summary>
	private bool blockBack = false;

	private string myName = "GUIRoot";
	/// <summary>
	/// Cache filled lazily by Instance.
	/// </summary>
	private static GUIRoot _instance;
	private bool _showOnInit;
	public bool ShowOnInit{
		set{_showOnInit = value;}
	}

	/// <summary>
	/// True after "selection_update" was shown and false after "selection"; back, help and pause
	/// return to the matching selection screen, and level buttons pick their sprite numbering from
	/// it.
	/// </summary>
	public bool stage2;

	/// <summary>
	/// Name of the last state passed to SetGUIState; read-only outside this class.
	/// </summary>
	public string state{
		get {return _state;}
	}
	private string _state;
	/// <summary>
	/// Keyed by GameObject name; an entry holds null when GameObject.Find found no active object of
	/// that name.
	/// </summary>
	Dictionary<string, GameObject> guiStates;
	
	/// <summary>
	/// Looked up with FindObjectOfType on first access and cached; stays null if the scene has no
	/// GUIRoot.
	/// </summary>
	public static GUIRoot Instance {
		get{
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(GUIRoot)) as GUIRoot;
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// -1 means no load is pending; otherwise it is the realtimeSinceStartup value after which
	/// Update opens nextLevel.
	/// </summary>
	private float loadLevelTime = -1f;

	/// <summary>
	/// Level index opened when the load timer fires; "continue" also reloads it.
	/// </summary>
	public int nextLevel = -1;
	/// <summary>
	/// State that was active when help or info opened; "continue" reads it to decide where to go.
	/// </summary>
	public string backTarget;

	// Use this for initialization
	public void Awake() {
		// Keeps the GUI alive across scene loads; when the scene has no Main component,
		// SceneManager.Instance.LoadFromGui is called.
		DontDestroyOnLoad(this);
		Main _main = FindObjectOfType(typeof(Main)) as Main;
		if(_main == null){
			SceneManager.Instance.LoadFromGui();
		}
	}

	public void Init(){
		// Guarded so repeated calls keep the first dictionary; panels that are inactive or absent
		// at this moment are stored as null.
		if(!initialised){
			guiStates = new Dictionary<string,GameObject>();
			guiStates["99_bg"] = GameObject.Find("99_bg");
			guiStates["0_loading"] = GameObject.Find("0_loading");
			guiStates["1_title"] = GameObject.Find("1_title");
			guiStates["1_title_select_stage"] = GameObject.Find("1_title_select_stage");
			guiStates["2_select"] = GameObject.Find("2_select");
			guiStates["2_select_update"] = GameObject.Find("2_select_update");
			guiStates["3_ingame"] = GameObject.Find("3_ingame");
			guiStates["4_ingame_pause"] = GameObject.Find("4_ingame_pause");
			guiStates["5_help"] = GameObject.Find("5_help");
			guiStates["6_result"] = GameObject.Find("6_result");
			guiStates["7_info"] = GameObject.Find("7_info");
			guiStates["8_touchBrake"] = GameObject.Find("8_touchBrake");
			
			// Hides every panel except the background.
			ResetGuiState();
			
			initialised = true;
		}
	}

	// Update is called once per frame
	private void Update() {
		// Number keys open levels directly, skipping the loading screen and timer: keys 1 to 9
		// open levels 11 to 19 and key 0 opens level 20.
		if(Input.GetKeyUp(KeyCode.Alpha1)){
			TriggerEvent("openLevel", 11);
		}
		if(Input.GetKeyUp(KeyCode.Alpha2)){
			TriggerEvent("openLevel", 12);
		}
		if(Input.GetKeyUp(KeyCode.Alpha3)){
			TriggerEvent("openLevel", 13);
		}
		if(Input.GetKeyUp(KeyCode.Alpha4)){
			TriggerEvent("openLevel", 14);
		}
		if(Input.GetKeyUp(KeyCode.Alpha5)){
			TriggerEvent("openLevel", 15);
		}
		if(Input.GetKeyUp(KeyCode.Alpha6)){
			TriggerEvent("openLevel", 16);
		}
		if(Input.GetKeyUp(KeyCode.Alpha7)){
			TriggerEvent("openLevel", 17);
		}
		if(Input.GetKeyUp(KeyCode.Alpha8)){
			TriggerEvent("openLevel", 18);
		}
		if(Input.GetKeyUp(KeyCode.Alpha9)){
			TriggerEvent("openLevel", 19);
		}
		if(Input.GetKeyUp(KeyCode.Alpha0)){
			TriggerEvent("openLevel", 20);
		}
		//Test for Android
		if(Application.platform == RuntimePlatform.Android) {
			//if back button pressed on android (the same as escape key on PC)
			if (Input.GetKeyDown(KeyCode.Escape) && !blockBack) {
				// The back key moves up one screen; the result screen, for example, only returns
				// to "selection" once its GUI_06_Scoring child reports complete.
				switch(_state){
				case "title":
					Application.Quit();
					break;
				case "select_stage":
					SetGUIState("title");
					break;
				case "selection":
				case "selection_update":
					SetGUIState("select_stage");
					break;
				case "ingame":
					SetGUIState("pause");
					break;
				case "result":
					if(gameObject.GetComponentInChildren<GUI_06_Scoring>().complete) {
						SetGUIState("selection");
					}
					break;
				case "help":
					// Cleared so the next NewLevel(0) shows the info screen again.
					firstPlayed = false;
					if(stage2) {
						SetGUIState("selection_update");
					} else {
						SetGUIState("selection");
					}
					break;
				case "pause":
				case "info":
				case "ingame_help":
					if(stage2) {
						SetGUIState("selection_update");
					} else {
						SetGUIState("selection");
					}
					break;
				}
				if(Input.GetKeyDown(KeyCode.Menu)) {
					SetGUIState("selection");
				}
			}
		}
		// Uses real time, so the 0.5 s delay set by NewLevel still runs when the game is paused;
		// both fields go back to -1 so the load fires once.
		if(loadLevelTime > -1 && Time.realtimeSinceStartup > loadLevelTime){
			TriggerEvent("openLevel", nextLevel);
			nextLevel = -1;
			loadLevelTime = -1;
		}
	}
	
	/// <summary>
	/// tLevel is the level number for "openLevel" and a show flag for the camera-button events (1
	/// shows, any other value hides); unknown events do nothing.
	/// </summary>
	public void TriggerEvent(string evt, int tLevel = -1) {
		switch(evt){
		case "openLevel":
			GameManager.Instance.LoadNewLevel(tLevel);
			break;
		case "readyToPlay":
			SetGUIState("title");
			break;
		case "inGame":
			blockBack = false;
			SetGUIState("ingame");
			break;

		case "touchBrake":
			SetGUIState("touchBrake");
			break;
		
		case "trySpent":
			GameObject.Find("IngamePar").GetComponent<GUI_03_Par>().TrySpent();
			break;
		case "tryReceived":
			GameObject.Find("IngamePar").GetComponent<GUI_03_Par>().TryReceived();
			break;
		case "levelFail":
			// Blocks the back button and hides the pause button during the end of the level; the
			// out-of-tries animation plays only when TriesLeft is exactly 0.
			blockBack = true;
			GameObject.Find("3_ingame").GetComponentInChildren<GUI_03_BtnPause>().ShowButton(false);
			if(ScoreManager.Instance.TriesLeft == 0) {
				GameObject.Find("IngamePar").GetComponent<GUI_03_Par>().FailAnimation();
			}
			break;
		case "levelWin":
			blockBack = true;
			GameObject.Find("3_ingame").GetComponentInChildren<GUI_03_BtnPause>().ShowButton(false);
			break;
		case "showResult":
			blockBack = false;
			SetGUIState("result");
			break;
		case "updateScore":
			// Find returns null while the HUD is inactive, so the update is skipped outside play.
			if(GameObject.Find("IngameScore")){
				GameObject.Find("IngameScore").GetComponent<GUI_03_Score>().UpdateScore();
			}
			break;
		case "targetCamBtn":
			// Only acts in the ingame state.
			if(_state == "ingame"){
				if(GameObject.Find("Button TargetCam")){
					GameObject.Find("Button TargetCam").GetComponent<GUI_03_BtnTargetCam>().Visible(tLevel == 1);
				}
			}
			break;
		case "turnCamBtn":
			if(_state == "ingame"){
				if(GameObject.Find("Button Cam Left")){
					GameObject.Find("Button Cam Left").GetComponent<GUI_03_BtnTurnCam>().Visible(tLevel == 1);
				}
				if(GameObject.Find("Button Cam Right")){
					GameObject.Find("Button Cam Right").GetComponent<GUI_03_BtnTurnCam>().Visible(tLevel == 1);
				}
			}
			break;
		}
	}
	/// <summary>
	/// Cases that call ResetGuiState(true) also hide the background so the level shows through. An
	/// unknown state still reaches the lines after the switch and is stored and broadcast.
	/// </summary>
	public void SetGUIState(string state) {
		switch(state){
		case "loading":
			ResetGuiState();
			guiStates["99_bg"].SetActive(true);
			guiStates["0_loading"].SetActive(true);
			break;

		case "title":
			ResetGuiState();
			guiStates["1_title"].SetActive(true);
			break;

		case "select_stage":
			ResetGuiState();
			guiStates["1_title_select_stage"].SetActive(true);
			break;

		case "selection":
			// Unloads the level and unpauses before showing the selection screen.
			GameManager.Instance.OnEvent(GameManager.Events.UnloadLevel);
			GameManager.Instance.OnEvent(GameManager.Events.UnPause);
			ResetGuiState();
			stage2 = false;
			guiStates["99_bg"].SetActive(true);
			guiStates["2_select"].SetActive(true);
			break;
		
		case "selection_update":
			GameManager.Instance.OnEvent(GameManager.Events.UnloadLevel);
			GameManager.Instance.OnEvent(GameManager.Events.UnPause);
			ResetGuiState();
			stage2 = true;
			guiStates["99_bg"].SetActive(true);
			guiStates["2_select_update"].SetActive(true);
			break;
		
		case "ingame":
			// Clears GUITouch, shows the pause button and restores the par widget's anchor offset,
			// which FailAnimation zeroes.
			ResetGuiState(true);
			_g_LevelController.GUITouch = false;
			guiStates["3_ingame"].SetActive(true);
			GameObject _ingameHud = GameObject.Find("3_ingame");
			_ingameHud.GetComponentInChildren<GUI_03_BtnPause>().ShowButton(true);
			_ingameHud.GetComponentInChildren<GUI_03_Par>().ResetAnchorOffset();
			break;
		
		case "pause":
			ResetGuiState(true);
			guiStates["4_ingame_pause"].SetActive(true);
			GameManager.Instance.OnEvent(GameManager.Events.Pause);
			break;
			
		case "touchBrake":
			ResetGuiState(true);
			guiStates["8_touchBrake"].SetActive(true);
			GameManager.Instance.OnEvent(GameManager.Events.Pause);
			break;
		
		// Resumes according to backTarget. "title" rewrites the parameter and recurses, so the
		// final store records "title". "selection", "loading" or "info" reloads nextLevel through
		// NewLevel. Any other value goes back to the ingame HUD, unpauses and rewrites the
		// parameter to "ingame".
		case "continue":
			if(backTarget == "title"){
				ResetGuiState();
				backTarget = null;
				state = "title";
				SetGUIState(state);
				break;
			}else if(backTarget == "selection" || backTarget == "loading" || backTarget == "info") {
				NewLevel(nextLevel, false);
			}else{
				ResetGuiState(true);
				guiStates["3_ingame"].SetActive(true);
				state = "ingame";
				_g_LevelController.GUITouch = false;
				GameManager.Instance.OnEvent(GameManager.Events.UnPause);
			}
			break;

		case "replay":
			ResetGuiState();
			guiStates["6_result"].SetActive(false);
			break;

		case "help":
			// Saved before _state is overwritten at the end of this method.
			backTarget = _state;
			ResetGuiState();
			guiStates["99_bg"].SetActive(true);
			guiStates["5_help"].SetActive(true);
			break;

		case "ingame_help":
			GameManager.Instance.OnEvent(GameManager.Events.Pause);
			ResetGuiState(true);
			guiStates["99_bg"].SetActive(true);
			guiStates["5_help"].SetActive(true);
			break;

		case "info":
			backTarget = _state;
			ResetGuiState();
			guiStates["99_bg"].SetActive(true);
			guiStates["7_info"].SetActive(true);
			break;

		case "result":
			ResetGuiState();
			guiStates["99_bg"].SetActive(true);
			guiStates["6_result"].SetActive(true);
			break;
		}
		// Assigned after the switch, so the cases above still see the previous state in _state.
		_state = state;
		// Calls UpdateGUI on components of this object and its children; DontRequireReceiver skips
		// those without the method.
		gameObject.BroadcastMessage("UpdateGUI", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Deactivates every stored panel, skipping 99_bg unless resetBG is true; null entries fail the
	/// Unity object test and are skipped.
	/// </summary>
	private void ResetGuiState(bool resetBG = false) {
		foreach(KeyValuePair<string, GameObject> entry in guiStates){
			if(!resetBG && entry.Key == "99_bg"){
				
			} else if(entry.Value){
					entry.Value.SetActive(false);
			}
			
		}
	}
	
	/// <summary>
	/// Trace: from "selection", NewLevel(0) shows info (backTarget "selection") and sets
	/// firstPlayed; "continue" then calls NewLevel(0, false), which now shows loading, sets the
	/// timer and clears firstPlayed. Level 0 therefore shows info each time it is opened without
	/// reload.
	/// </summary>
	public void NewLevel(int level, bool reload = false){
		nextLevel = level;
		if(level == 0 && !firstPlayed && !reload) {
			SetGUIState("info");
			firstPlayed = true;
		} else {
			Instance.SetGUIState("loading");
			// The 0.5 s gap lets the loading screen appear before Update triggers the load.
			loadLevelTime = Time.realtimeSinceStartup + 0.5f;
			firstPlayed = false;
		}
	}
	
	/// <summary>
	/// reload true skips the info screen even for level 0.
	/// </summary>
	public void RestartLevel(){
		NewLevel(GameManager.CurrentLevel, true);
	}
	
	/// <summary>
	/// True while the info screen is shown before level 0.
	/// </summary>
	private bool firstPlayed;
}
