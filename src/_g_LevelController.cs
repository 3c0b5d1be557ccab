/*
 * Runs the level's state machine. Init wires up the player and follow camera and broadcasts Init
 * through the level environment. Run starts an intro camera pass that a click or four seconds
 * ends, and StartCamCallback then hands control to the player. During play, OutOfBounds either
 * ends the level when no tries remain or waits and re-drops the cube, and TellResult reports a win
 * or loss to the GameManager. The static GUITouch flag is shared with the player controller, which
 * reads it to stop touch melting while a GUI camera button is held.
 */
using UnityEngine;

public class _g_LevelController : MonoBehaviour {

	private static _g_LevelController _instance;
	public string myName = "_g_LevelController";
	public enum States{wait, startTargetCam, startTargetWait, startTargetToPlayer, playing, paused, levelEnd, levelResult, outOfBounds, waitEnd, endBossCam}	
	
	private float waitTime;
	private float wait;
	
	private _g_PlayerController playerScript;
	private _c_FollowCamera cameraScript;
	
	public _g_LevelController.States state;
	
	
	/// <summary>
	/// Set by SetTargetCam when a GUI button is pressed and cleared by Init and Run; while it is
	/// true the intro countdown halts.
	/// </summary>
	public static bool GUITouch;
	public bool GT;
	private bool win;
	private bool keysTurn;
	
	/// <summary>
	/// Lazily finds the scene's controller on first access and caches it; returns null if none
	/// exists.
	/// </summary>
	public static _g_LevelController Instance {
	get {
		if(_instance == null) {
		_instance = FindObjectOfType(typeof(_g_LevelController)) as _g_LevelController;
		}
		return _instance;
	}
	}
	
	public void Init() {
	playerScript = GameObject.Find("__player").GetComponent<_g_PlayerController>();
	cameraScript = GameObject.Find("_GameCamera").GetComponent<_c_FollowCamera>();
	GameObject.Find("_LevelEnvironment").BroadcastMessage("Init", SendMessageOptions.DontRequireReceiver);
	GUITouch = false;
	}
	
	public void Run() {
	GUITouch = false;
	state = _g_LevelController.States.startTargetWait;
	waitTime = 4;
	wait = 0;
	cameraScript.StartTargetCam();
	}
	
	public bool TargetButton() {return playerScript.cameraTargetAllowed;}
	public bool TurnButton() {return playerScript.cameraTurnable;}
	
	void Update() {
		GT = GUITouch;
		if(TimeManager.TimeIsPaused) return;
		switch(state) {
			
			case States.startTargetWait:
			if(!GUITouch) {
				if(Input.GetMouseButton(0)) {
				// A held click pushes wait far past waitTime, so the intro switches to the
				// trackback camera in this same frame.
				wait = 100000000000;
				}
				wait += Time.deltaTime;
				if(wait >= waitTime) {
				state = _g_LevelController.States.startTargetToPlayer;
				cameraScript.StartTrackbackCam();
				}
			}
			break;
			case States.outOfBounds:
			wait += Time.deltaTime;
			if(wait >= waitTime) ReDropPlayer();
			break;
		}
	}
	
	public void TellResult(bool hasWon) {
		win = hasWon;
		state = States.levelEnd;
		if(GameObject.Find("targetArrowRoot"))GameObject.Find("targetArrowRoot").gameObject.SetActive(false);
		cameraScript.LevelEnded();
		if(hasWon) {
		cameraScript.DropCamera();
		GameManager.Instance.OnEvent(GameManager.Events.ResultWin); 
		}
		else GameManager.Instance.OnEvent(GameManager.Events.ResultFail); 
	}
	
	public void BossFight(float wt){
	OutOfBounds(wt);
	cameraScript.StartBossCam();
	}
	
	public void OutOfBounds(float wTime) {
		// Only acts while playing, so repeated trigger hits during the respawn wait or after the
		// level ended are ignored. With TriesLeft at 0 the level fails; otherwise Update respawns
		// the cube after wTime seconds.
		if(state == _g_LevelController.States.playing){
			if(ScoreManager.Instance.TriesLeft<1) {
			playerScript.OutOfTries();
			cameraScript.DropCamera();
			TellResult(false);
			
			}
			else {
			playerScript.OutOfBounds();
			cameraScript.DropCamera();
			state=_g_LevelController.States.outOfBounds;
			waitTime = wTime;
			wait = 0;
			}
		}
	}
	
	
	public void SetGUITurnButtons(bool bState) {
		if(bState) GUIRoot.Instance.TriggerEvent("turnCamBtn", 1);
		else GUIRoot.Instance.TriggerEvent("turnCamBtn", 0);
	}
	
	public void SetGUITargetButton(bool bState) {
		if(bState) GUIRoot.Instance.TriggerEvent("targetCamBtn", 1);
		else GUIRoot.Instance.TriggerEvent("targetCamBtn", 0);
	}
	
	public void SetTargetCam(bool bState) {
	if(bState) {
	GUITouch = true;
	if(playerScript.cameraTargetAllowed) {
		playerScript.DisablePlay();
		cameraScript.InGameTargetCam();
		}
	}
	else cameraScript.StartTrackbackCam();
	}
	
	public void TurnGameCam(int dir) {
	if(dir==0) return; 
	playerScript.TurnCameraHelper(dir);
	}
	
	void ReDropPlayer() {
	if(state == States.outOfBounds)	{
		state = _g_LevelController.States.playing;
	// RESET
		cameraScript.StartFollowCam();
		Camera.mainCamera.gameObject.SendMessage("KillShake",SendMessageOptions.DontRequireReceiver);	
		playerScript.Drop();
		}
	}
	
	public void Kill() {
		
	}
	
	public void StartCamCallback() {

	playerScript.TrackbackDone();
	state= _g_LevelController.States.playing;
	cameraScript.StartFollowCam();
	}
	
}
