/*
 * Drives the ice cube the player slings. Update polls the pointer while the cube is ready or
 * pulling, and PullSling stretches an aiming arrow from the cube toward the drag point. Releasing
 * queues a shot that FixedUpdate applies as a force opposite the drag. Once the cube is moving,
 * CheckMoving waits for it to come to rest and then re-arms it, or fails the level when tries run
 * out. Meanwhile FixedUpdate shrinks the cube through heat and touch melting until it reaches
 * colliderMinScale and the level fails. The level controller drives respawns through OutOfBounds,
 * Drop and TrackbackDone, and this class tells it about wins, failures and when its GUI camera
 * buttons should show.
 */
using UnityEngine;

public class _g_PlayerController : MonoBehaviour {

public float force = 10;
public enum playerStates{waiting, ready, pulling, moving, notMoving, levelWin, levelFail, outOfBounds}

Transform trans;
public Rigidbody rb;

Vector3 mousePosReduced = Vector3.zero;
Vector3 lastMousePos = Vector3.zero;

Touch[] getTouch = new Touch[4];


Vector3 startPos;
Vector3 startRot;
Vector3 direction = new Vector3();



bool touchDevice;
int localTouchCount;
Vector3 screenPos;
Vector3 mousePos;
Vector3 screenPosStore;
Vector3 lastScreenPos;
Vector3 currentTarget;

public float colliderScale = 1;
public float colliderDecrease = 0.0005f;
public float colliderMinScale = 0.6f;
/// <summary>
/// pullRange caps the drag length that maps to full power; touchRange is how close to the cube a
/// press must land to begin a pull.
/// </summary>
float pullRange = 3.5f;
float touchRange = 1.75f;
float deadzone = 1f;
float slingDamper = 1.2f;

Vector2 tPosA;
Vector2 tPosB;



LayerMask layerMask = 2048;
LayerMask catcherMask = 8192; // Catcher

/// <summary>
/// Number of consecutive slow Update frames after which CheckMoving treats the cube as at rest;
/// ChangeWait can override it and ResetWait restores 20.
/// </summary>
int notMovingWait = 20;
int notMovingWaitOriginal = 20;
float meltFactor = 0.1f;
public float iceCubeSize = 1;

Transform camTrans;
Camera gameCamera;

bool touchTarget;

Transform debugSphereTrans;
Transform rayPlaneTrans;


float myFixedDeltaTime = 1;

Vector3 releaseForce;

public int scaleCounter;
BoxCollider boxCollider;
Vector3 cldScale;

GameObject ring;
Transform ringTrans;
float touchDecrease = 0.003f;
Vector3 firstTouchPos;
bool firstTouch;
Vector3 position;
Vector3 origin;
Vector3 distance;
float slingPower;

Ray ray;
RaycastHit rayHitInfo;

GameObject visualCubeProxy;
Transform visualCubeProxyTrans;

public int notMovingCount;

bool steaming;
GameObject steam;
GameObject steamOut;
bool fingerUp;
bool stopTrace;

GameObject arrow;
GameObject arrowBody;
GameObject arrowHead;
GameObject arrowTail;
bool arrowVisible = true;
Transform arrowTrans;
Transform arrowBodyTrans;
Transform arrowHeadTrans;
Transform arrowTailTrans;
Vector3 arrowBodyScale;
Vector3 arrowScale;

float heatDecrease = 0.001f;
bool shoot;

Vector3 shotForce;

Vector3 checkpointPos;
Vector3 ArrowTailPos;

float realTouchRange;

public playerStates state;
public bool heatMelt;
public bool touchMelt;

public float camTurnmax = 75;
float aimHelperTurnSpeed = 60;

Vector3 meltScale;
bool meltDown;

GameObject aimHelper;
Transform aimHelperTrans;
Vector3 aimHelperEuler;

GameObject helpArrow;
Transform helpArrowTrans;
float helpArrowWait = 1;
bool helpArrowVisible;


public bool cameraTargetAllowed;
Material mat;
Vector3 touchOffsetVector;
float touchOffset;
public bool cameraTurnable;
ParticleSystem confetti;
float helpArrowWaitCounter;
_c_FollowCamera cameraController;



	/// <summary>
	/// Must run before Run or Update, since it caches every scene object the other methods use; the
	/// spawn gizmo sets both the start and the checkpoint position.
	/// </summary>
	public void Init() {
	trans	 = transform;
	touchOffset = 0;
	debugSphereTrans = GameObject.Find("rayDebug").gameObject.transform;
	rayPlaneTrans	 = GameObject.Find("rayTarget").gameObject.transform;
	ring	 = GameObject.Find("ring").gameObject;
	ringTrans	 = GameObject.Find("ring").gameObject.transform;
	startPos = GameObject.Find("_spawnPointGizmo").gameObject.transform.position;
	startRot = GameObject.Find("_spawnPointGizmo").gameObject.transform.eulerAngles;
	transform.position = startPos;
	checkpointPos = startPos;
	
	arrow	 = GameObject.Find("arrowCenter").gameObject;
	arrowBody	 = GameObject.Find("arrowBody").gameObject;
	arrowHead	 = GameObject.Find("arrowHead").gameObject;
	arrowTail	 = GameObject.Find("arrowTail").gameObject;
	arrowTrans= arrow.transform;
	arrowBodyTrans= arrowBody.transform;
	arrowHeadTrans= arrowHead.transform;
	arrowTailTrans= arrowTail.transform;
	
	gameCamera	 = Camera.mainCamera;
	camTrans	 = gameCamera.transform;
	rb	 = GetComponent<Rigidbody>();
	state	 = playerStates.waiting;
	visualCubeProxy	 = transform.FindChild("iceCubeProxy").gameObject;
	visualCubeProxyTrans= visualCubeProxy.transform;
	
	aimHelper= GameObject.Find("aimHelper").gameObject;
	aimHelperTrans= aimHelper.transform;
	helpArrow= GameObject.Find("arrowHelp").gameObject;
	helpArrowTrans= helpArrow.transform;
	SetHelpArrow(false);
	
	// Material
	mat = GameObject.Find("arrowBody").gameObject.renderer.material;

	// Steam
	steam	 = transform.FindChild("steamPlayer").gameObject;
	steam.particleSystem.enableEmission	 = false;
	
	steamOut	 = transform.FindChild("steamOut").gameObject;
	
	arrowBodyScale = arrowBody.transform.localScale;
	arrowScale= arrow.transform.localScale;
	ArrowTailPos= arrowTail.transform.localPosition;
	SetArrow(false);
	
	
	
	boxCollider	 = GetComponent<BoxCollider>();
	// A yaw of 180 is the neutral aim that TurnCameraHelper clamps around and that EndLevel,
	// DisablePlay and Drop restore.
	aimHelper.transform.eulerAngles = new Vector3(0,180,0);
	aimHelper.transform.position = arrow.transform.position;
	AllowTurnHelper(false);
	confetti = GameObject.Find("Confetti - Diamonds PS").gameObject.particleSystem;
	confetti.enableEmission = false;
	AllowTargetView(false);
	cameraController= Camera.mainCamera.gameObject.GetComponent<_c_FollowCamera>();
	}
	
	public void Run() {
	HideTutorialTrigger();
	}
	
	void HideTutorialTrigger() {
	GameObject.Find("touchHelpHandDummy").gameObject.SetActive(false);
	}
	
	
	
	public void LevelWin(){
	EndLevel();
	_g_LevelController.Instance.TellResult(true);
	state = playerStates.levelWin;
	AllowTurnHelper(false);
	confetti.enableEmission = true;
	}
	
	
	
	/// <summary>
	/// Returns early when nothing changes, as AllowTargetView does, so the level controller only
	/// gets a GUI event on an actual change.
	/// </summary>
	void AllowTurnHelper(bool mo) {
	if(cameraTurnable == mo) return;
	cameraTurnable = mo;
	_g_LevelController.Instance.SetGUITurnButtons(mo);
	}
	
	void AllowTargetView(bool mo) {
	if(cameraTargetAllowed == mo) return;
	cameraTargetAllowed = mo;
	_g_LevelController.Instance.SetGUITargetButton(mo);
	}
	
	
	
	
	void Update() {
	
	// A time scale below 0.1 counts as paused and skips all input and rest checks.
	if(Time.timeScale < 0.1f) return;
	aimHelperTrans.position = arrowTrans.position;
	if(state == playerStates.moving || state == playerStates.notMoving) {
		CheckMoving();
		FallReset();
		if(_g_LevelController.GUITouch) touchMelt = false; 
		}
	
	if(state == playerStates.ready || state == playerStates.pulling) {
		touchTarget = PollTouchDevice();
		if(fingerUp) PullSling();
		}
	
	if(state == playerStates.ready) PositionGuide();
	lastScreenPos = screenPosStore;
	}
	
	/// <summary>
	/// dir is multiplied by 60 degrees per second, and with camTurnmax 75 the yaw stays within 105
	/// to 255. For example, 250 plus a 10-degree step clamps to 255.
	/// </summary>
	public void TurnCameraHelper(int dir) {
	if(!cameraTurnable) return;
	aimHelperEuler = aimHelperTrans.eulerAngles;
	aimHelperEuler.y += (dir * Time.deltaTime*aimHelperTurnSpeed);
	
	// limit Trans
	if(aimHelperEuler.y > 180+camTurnmax) aimHelperEuler.y = 180+camTurnmax;
	if(aimHelperEuler.y < 180-camTurnmax) aimHelperEuler.y = 180-camTurnmax;
	aimHelperTrans.eulerAngles = aimHelperEuler;
	}
	
	
	
	void FixedUpdate() {
	myFixedDeltaTime = Time.deltaTime/Time.fixedDeltaTime;
	if(state == playerStates.moving || state == playerStates.notMoving) {
		if(_g_LevelController.GUITouch) touchMelt = false; 
		// Touch melting only applies after the shooting press was released (fingerUp) and while no
		// GUI button is held.
		if(fingerUp && !_g_LevelController.GUITouch)TouchMelt();
		}
	HeatMelt();
	Shoot();
	
	}
	
	
	
	void Shoot(){
	if(shoot) {
	AllowTargetView(false);
	state = playerStates.moving;
	rb.WakeUp();
	// Example: a full pull gives slingPower 1. With fixedDeltaTime 0.02 and force 10, the force
	// has magnitude 3.78 times 10 = 37.8 and points opposite the drag because of the negative
	// sign.
	shotForce = shotForce*slingPower*3.78f;
	rb.AddForce(0.02f/Time.fixedDeltaTime*shotForce*(-force));
	
	
	SoundManager.Instance.EventCall("shoot", slingPower);
	releaseForce = Vector3.zero;
	shotForce = Vector3.zero;
	shoot = false;
	ScoreManager.Instance.ReduceTries();
	}
	}
	
	/// <summary>
	/// The steaming flag keeps the melt sound and emission from being toggled again when they are
	/// already in the requested mode.
	/// </summary>
	void ToggleSteam(bool mode){
	if(!mode){
	if(steaming) {
		SoundManager.Instance.PlayerMelt(false);
		steam.particleSystem.enableEmission = false;
		steaming = false;
		}
	}
	else{
	if(!steaming) {
		SoundManager.Instance.PlayerMelt(true);
		steam.particleSystem.enableEmission = true;
		steaming = true;
		}
	}
	}
	
	/// <summary>
	/// Called each physics step while melting. At heatDecrease 0.001 and a ratio of 1, heat alone
	/// takes 400 steps to take the cube from size 1 to the 0.6 minimum; touch alone takes about 134
	/// and both together take 100.
	/// </summary>
	void Melt(){
	if(meltDown) return;
	if(heatMelt) iceCubeSize -= (heatDecrease*myFixedDeltaTime);
	if(touchMelt) iceCubeSize -= (touchDecrease*myFixedDeltaTime);
	// Reaching the minimum ends the level. Huge drag and no gravity freeze the cube, EndLevel
	// hides it because meltDown is set, and the controller is told of the loss.
	if(iceCubeSize < colliderMinScale){
	iceCubeSize = colliderMinScale;
	ScoreManager.Instance.CubeSize = MathHelp.Remap(iceCubeSize, colliderMinScale, 1, 0, 1);
	meltDown = true;
	EndLevel();
	rb.drag = 1000000;
	rb.useGravity = false;
	state= _g_PlayerController.playerStates.levelFail;
	_g_LevelController.Instance.TellResult(false);
	return;
	}
	if(touchMelt) {
	// Touch melting also brakes the cube, keeping 95 percent of its horizontal speed per step and
	// leaving vertical speed alone.
	meltScale = rb.velocity;
	
	meltScale.x *= (0.95f*myFixedDeltaTime);
	meltScale.z *= (0.95f*myFixedDeltaTime);
	
	rb.velocity = meltScale;
	}
	ToggleSteam(true);
	if(cldScale.magnitude != iceCubeSize){
	cldScale = new Vector3(iceCubeSize,iceCubeSize,iceCubeSize);
	visualCubeProxyTrans.localScale = cldScale;
	ScoreManager.Instance.CubeSize = MathHelp.Remap(iceCubeSize, colliderMinScale, 1, 0, 1);
	}
	}
	
	/// <summary>
	/// While the pointer is down and the cube moves faster than 2 units per second, the cube melts
	/// by touch. Otherwise touch melt stops, and steam stops unless heat is still melting.
	/// </summary>
	void TouchMelt() {
	if(PollTouchDevice()) {
		if(rb.velocity.magnitude > 2) {
			touchMelt = true;
			Melt();
			}
		else {
			touchMelt = false;
			if(!heatMelt) ToggleSteam(false);
			}
		}
	else {
		touchMelt = false;
		if(!heatMelt) ToggleSteam(false);
		}
	}
	
	void HeatMelt() {
	if(heatMelt)Melt();
	else if(steaming && !touchMelt){ToggleSteam(false);}
	}
	
	
	
	/// <summary>
	/// Shared cleanup for win, fail and out of bounds; only a meltdown plays the melt sound and
	/// steam burst and hides the cube model.
	/// </summary>
	void EndLevel() {
	aimHelperTrans.eulerAngles = new Vector3(0,180,0);
	state = _g_PlayerController.playerStates.waiting;
	AllowTurnHelper(false);

	ToggleSteam(false);
	SetGuide(false);
	SoundManager.Instance.PlayerMove(0);
	if(meltDown) {
	SoundManager.Instance.EventCall("meltDown");
	steamOut.particleSystem.Play();
	visualCubeProxy.SetActive(false);
	}
	}
	
	public void DisablePlay(){
	state = playerStates.waiting;
	SetArrow(false);
	SetGuide(false);
	AllowTurnHelper(false);
	aimHelperTrans.eulerAngles = new Vector3(0,180,0);
	}
	
	public void ChangeWait(int howMuch) {
	notMovingWait = howMuch;
	}
	
	public void ResetWait() {
	notMovingWait = notMovingWaitOriginal;
	}
	
	
	/// <summary>
	/// Counts Update frames in which speed is at most 0.7. After more than notMovingWait of them
	/// (21 at the default of 20), the cube is re-armed at the checkpoint position, or the level
	/// fails when no tries are left.
	/// </summary>
	void CheckMoving() {
	if(rb.velocity.magnitude <= 0.7f) {
		firstTouch = false;
		if(state == playerStates.moving){
		notMovingCount++;
			if(notMovingCount > notMovingWait){
				if(ScoreManager.Instance.TriesLeft<1){
				state = _g_PlayerController.playerStates.levelFail;
				OutOfTries();
				_g_LevelController.Instance.TellResult(false);
				}
				else {
				SetGuide(true);
				cameraController.SetShotSpeed();
				state= playerStates.ready;
				// Drop respawns at startPos, so this makes the next out-of-bounds respawn use the
				// latest checkpoint.
				startPos = checkpointPos;
				AllowTargetView(true);
				notMovingCount = 0;
				}
			if(!heatMelt) ToggleSteam(false);
			fingerUp = false;
			}
			else{
			state = playerStates.moving;
			SetGuide(false);
			AllowTargetView(false);
			}
		}
	}
	else{
	state = playerStates.moving;
	notMovingCount = 0;
	SetGuide(false);
	
	}
	}
	
	/// <summary>
	/// Falling to y -20 or below goes through the controller, which re-drops the cube after 1
	/// second or fails the level.
	/// </summary>
	void FallReset() {
	if(transform.position.y <= -20) {
	_g_LevelController.Instance.OutOfBounds(1);
	}
	}
	
	public void OutOfBounds() {
	state = _g_PlayerController.playerStates.outOfBounds;
	EndLevel();
	AllowTurnHelper(false);

	}
	
	public void OutOfTries() {
		rb.drag = 1000000;
		rb.useGravity = false;
		meltDown = true;
		EndLevel();
		state= _g_PlayerController.playerStates.levelFail;
		AllowTurnHelper(false);
	}
	
	public void Checkpoint(Vector3 cPos) {
	checkpointPos = cPos;
	}
	
	/// <summary>
	/// Respawn path the controller uses after an out-of-bounds wait. It resets motion and pose to
	/// startPos and enables camera turning.
	/// </summary>
	public void Drop() {
	state = playerStates.moving;
	rb.velocity = new Vector3(0,-0.2f,0);
	rb.angularVelocity = Vector3.zero;
	trans.position = startPos;
	checkpointPos = startPos;
	trans.eulerAngles = startRot;
	notMovingCount = 0;
	ToggleSteam(false);
	fingerUp = false;
	aimHelperTrans.eulerAngles = new Vector3(0,180,0);
	AllowTurnHelper(true);
	}
	
	void PositionGuide() {
	ringTrans.position = transform.position;
	ringTrans.LookAt(camTrans.position);
	}
	
	void SetGuide(bool mode) {
	if(ring.activeInHierarchy != mode)ring.SetActive(mode);
	}
	
	public void TrackbackDone() {
	AllowTurnHelper(true);
	state = _g_PlayerController.playerStates.moving;
	}


	void SetArrow(bool mode) {
	if(arrowVisible != mode) {
		arrowBody.renderer.enabled = mode;
		arrowHead.renderer.enabled = mode;
		arrowVisible = mode;
		arrowTail.renderer.enabled = mode;
		}
	}
	
	/// <summary>
	/// Showing is delayed: each true call while the arrow is hidden adds deltaTime, so the help
	/// arrow appears once about helpArrowWait (1 second) of calls has accumulated. A false call
	/// hides it and resets the count.
	/// </summary>
	void SetHelpArrow(bool mode) {
	if(helpArrowVisible != mode) {
		if(mode){
				helpArrowWaitCounter += Time.deltaTime;
				if(helpArrowWaitCounter >= helpArrowWait) {
					helpArrowVisible = mode;
				    helpArrow.SetActive(mode);
				    }
				    else {
				    helpArrowVisible = false;
				    helpArrow.SetActive(false);
				    }
				    
				    
				    }
		else {
			helpArrowWaitCounter = 0;
			helpArrowVisible = false;
			helpArrow.SetActive(false);
		
			}
		}
		
	}
	
	
	/// <summary>
	/// Runs each frame while the cube is ready or pulling, once fingerUp has been set since the
	/// last reset; touchTarget being true means the pointer is still down.
	/// </summary>
	void PullSling() {
		
	if(shoot) return;
	if(touchTarget) {
		 
		arrowTrans.LookAt(debugSphereTrans.position);
		arrowTrans.position= trans.position;
		touchOffsetVector = trans.position - mousePos;
		touchOffsetVector.Normalize();
		mousePos += touchOffsetVector*touchOffset;
		currentTarget     = mousePos;
		position		  = mousePos;
		origin	 = arrowBodyTrans.position;
		distance = mousePos - origin;
		realTouchRange = (mousePos - trans.position).magnitude;

		// A pull begins only when the press lands within touchRange 1.75 of the cube; once
		// firstTouch is set, dragging farther keeps the pull going.
		if(realTouchRange < touchRange || firstTouch) {
			AllowTurnHelper(false);
			AllowTargetView(false);
			if(!firstTouch) {
			helpArrowWaitCounter = 0;
			SetArrow(false);
			firstTouch = true;
			firstTouchPos = mousePos;
			SetGuide(false);
			}
			
			state = playerStates.pulling;
			direction	 = currentTarget-trans.position;
			direction.Normalize();
			
			// Animate Bow
			
			if(distance.magnitude > pullRange) {
			distance = distance.normalized*pullRange;
			}
			slingPower = distance.magnitude/pullRange;
			arrowBodyScale.y = distance.magnitude/pullRange*(pullRange/2);
			mat.SetTextureScale("_MainTex",new Vector2(slingPower,1));
			arrowBodyTrans.localScale = arrowBodyScale;
			arrowTrans.LookAt(debugSphereTrans.position);
			arrowTrans.position= trans.position;
			arrowScale.x = MathHelp.Remap(slingPower, 0, 1, 1f, 1.5f); 
			arrowTrans.localScale = arrowScale;
			ArrowTailPos.z = (origin+distance-trans.position).magnitude-0.02f;
			 arrowTailTrans.localPosition = ArrowTailPos;  
			
			debugSphereTrans.position = origin + distance;
			
			// A pointer closer to the cube than the arrow origin cancels the shot: the release
			// force is zeroed and the help arrow is shown.
			if(realTouchRange < (origin - trans.position).magnitude) {
			// alles wegnehmen
			releaseForce = Vector3.zero;
			SetArrow(false);
			SetHelpArrow(true);
			helpArrowTrans.position = trans.position;
			}
			else {
			SetHelpArrow(false);
			releaseForce = distance;
			SetArrow(true);
			}
		}
		else {
			SetArrow(false);
		}
		
		}
	else {
		debugSphereTrans.position = new Vector3(20000,0,0);
	
	if(releaseForce.magnitude > 0 && !shoot) {
		visualCubeProxyTrans.localPosition = Vector3.zero;
		shotForce = releaseForce.normalized;
		shoot = true;
		SetArrow(false);
		SetGuide(false);
		SetHelpArrow(false);

	} else {
		AllowTurnHelper(true);
		SetArrow(false);
		firstTouch = false;
		SetGuide(true);
		state = playerStates.ready;
		AllowTargetView(true);
		SetHelpArrow(false);
		}
	
	}
	}
	
	/// <summary>
	/// Returns false and sets fingerUp only when the primary button is not held. While it is held,
	/// it raycasts up to 100 units and returns true even on a miss, updating mousePos only on a
	/// hit.
	/// </summary>
	bool PollTouchDevice() {
	rayPlaneTrans.position = trans.position;
	if(Input.GetMouseButton(0)){
		screenPos = Input.mousePosition;
		}
	else {
		fingerUp = true;
		return false;
		}
	screenPosStore = screenPos;
	screenPos += camTrans.forward*10;
	
	mousePosReduced = Input.mousePosition;
	// Clamps the pointer to the lower three quarters of the screen height; for example, y 900 on a
	// 1000-pixel screen becomes 750.
	if(mousePosReduced.y > (Screen.height*0.75f))mousePosReduced.y = Screen.height*0.75f;
	
	ray = gameCamera.ScreenPointToRay(mousePosReduced);
    rayHitInfo = new RaycastHit();
    
    if(Physics.Raycast(ray, out rayHitInfo, 100, layerMask)) {
    mousePos = rayHitInfo.point;
 	screenPosStore = mousePos;
	return true;
	}
	else {
	screenPos = screenPosStore;
	return true;
	
	}

	}
}
