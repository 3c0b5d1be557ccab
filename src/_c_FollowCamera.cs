/*
 * Moves the camera each frame by easing two proxy transforms toward a position anchor and a
 * look-at anchor, then placing the camera on the first and aiming it at the second. The mode
 * methods only choose which scene objects act as anchors, and set the offsets, the easing speeds
 * and the object the capsule collider stretches toward. Update does the actual motion. Init must
 * run before Update, because it caches every reference and enters follow mode. DropCamera freezes
 * the anchors, and LevelEnded collapses the collider.
 */
using UnityEngine;

public class _c_FollowCamera : MonoBehaviour {

	//is camera stalking?
	public bool flyCam						= true;

	//camera offset
	public Vector3 camPosOffset 			= Vector3.zero;

	//what to look at
	public Vector3 cameraTargetOffset 		= Vector3.zero;

	//where to jump and look at a target
	public Vector3 startCamPosOffset 		= Vector3.zero;
	public Vector3 startTargetOffset 		= Vector3.zero;

	//where to stalk from and look at
	public float followSpeedCamera 			= 10f;
	public float followSpeedTarget 			= 10f;
	private float lookSpeed 				= 1f;
	private float moveSpeed 				= 0.25f;

	private Camera 		cam;	
	private Transform 	cameraPositionProxyTransform;
	private Transform 	cameraTargetProxyTransform;
	private Transform 	playerTransform;
	private Transform 	targetTransform;

	//reference to camera
	private Transform camTrans;

	//for collider;
	private Transform 		playerTrans;
	private _g_PlayerController playerScript;	

	//cameraModes
	public Mode 	cameraMode;
	public float 	fov;
	private float 	rotationX;
	private float 	rotationY;
	private Transform camColliderHelperTrans;
	private CapsuleCollider camCollider;
	public float distanceToPlayer;
	private 	Transform lookThroughTarget;
	/// <summary>
	/// Follow, trackback, hicam, target, ingameTarget and dropCamera are set by methods here, and
	/// Update only checks for trackback.
	/// </summary>
	public enum Mode
	{
		locam = 0,
		hicam,
		follow,
		trackback,
		target,
		ingameTarget,
		dropCamera
	};

	//levelend
	private GameObject camDrop;
	private GameObject targetDrop;

	//camera colldier script
	private Vector3 targetDirection;
	private Transform targetArrowRootTrans;
	private Vector3 targetArrowEuler;
	private Vector3 camColliderCenter = Vector3.zero;

	//levelend
	private bool seeThroughEnabled = true;

	//slow cam at trackback cam
	float maxSpeed 	= 0f;
	private Vector3 camDiff;
	private Vector3 targetDiff;

	//skybox
	Transform skyBoxTrans;
	Transform trans;

	/// <summary>
	/// Caches scene objects by name; each named object must exist, or the .transform access on the
	/// null result throws. The final StartFollowCam call sets the anchors and lookThroughTarget
	/// that Update reads, so Update must not run before Init.
	/// </summary>
	public void Init () {

		camTrans 	= transform;
		
		//navigate
		cameraPositionProxyTransform = GameObject.Find("camPosition").transform;
		cameraTargetProxyTransform = GameObject.Find("camTarget").transform;

		cam			= GetComponent<Camera>();
		fov 		= cam.fieldOfView;

		playerTrans	= 				GameObject.Find("__player").gameObject.transform;
		playerScript= 				GameObject.Find("__player").gameObject.GetComponent<_g_PlayerController>();
		camColliderHelperTrans  = 	GameObject.Find("camColliderHelper").gameObject.transform;
		camCollider  = 				GameObject.Find("camColldier").gameObject.GetComponent<CapsuleCollider>();
		camDrop 	= 				GameObject.Find("camDrop").gameObject;
		targetDrop  = 				GameObject.Find("targetDrop").gameObject;
		targetArrowRootTrans = 		GameObject.Find("targetArrowRoot").gameObject.transform;
		skyBoxTrans = 				GameObject.Find("_skyBox").gameObject.transform;

		trans = transform;
		
		StartFollowCam();

	}

	public void Run(){

	}

	/// <summary>
	/// Snaps both proxies straight onto their anchors plus offsets, skipping the easing, so the
	/// next Lerp starts from there.
	/// </summary>
	private void JumpToTarget(){
		cameraPositionProxyTransform.position 	= playerTransform.position + camPosOffset;
		cameraTargetProxyTransform.position 	= targetTransform.position + cameraTargetOffset;
	}
	
	void Update () { 
		
		//dirty fix: dont do updates when time is paused
		if( TimeManager.TimeIsPaused ) return;
		
		//lookAt triangleos only because of rotations 
		targetArrowRootTrans.LookAt(trans.position);

		//zero overslitching vector for triangle os (only y-axis)
		targetArrowEuler 	= targetArrowRootTrans.eulerAngles;
		targetArrowEuler.x	= 0;
		targetArrowRootTrans.eulerAngles = targetArrowEuler;
		
		//the follow function
		FollowCam();
		ColliderLookAtPlayer();
		
		//follow skybox
		skyBoxTrans.position = trans.position;
		
		// In trackback mode, once the eased position proxy is within 3 units of its anchor, the
		// level controller is called; this repeats every frame while it stays in range.
		if(cameraMode == Mode.trackback){
			if(Vector3.Distance(cameraPositionProxyTransform.position, playerTransform.position) <3){
				_g_LevelController.Instance.StartCamCallback();
			}
		}
	}
	
	/// <summary>
	/// Aims the helper at lookThroughTarget and sets the capsule height to the distance, with its
	/// center at half of it on y: a target 10 units away gives height 10 and center y 5.
	/// </summary>
	void ColliderLookAtPlayer(){

		if( !seeThroughEnabled ) return;

		// Negating camera-minus-target gives the vector from the camera to the target.
		targetDirection = -(trans.position - lookThroughTarget.position);

		distanceToPlayer= targetDirection.magnitude;

		camColliderHelperTrans.LookAt(lookThroughTarget.position);
		camCollider.height = distanceToPlayer;
		camColliderCenter.y = distanceToPlayer*0.5f;
		camCollider.center = camColliderCenter;
	}
	
	/// <summary>
	/// Moves the drop objects to the current anchors and follows them instead, so the camera
	/// settles there and stops tracking; a second call returns early.
	/// </summary>
	public void DropCamera(){
		if(cameraMode == Mode.dropCamera) return;

		cameraMode = Mode.dropCamera;

		camDrop.transform.position = playerTransform.position;
		targetDrop.transform.position = targetTransform.position;
		
		playerTransform = camDrop.transform;
		targetTransform = targetDrop.transform;
	}
	
	/// <summary>
	/// Stops the collider updates and shrinks the capsule to near-zero height at its local origin.
	/// </summary>
	public void LevelEnded(){
		seeThroughEnabled = false;
		camCollider.height = 0.001f;
		camCollider.center = Vector3.zero;
	}
	
	/// <summary>
	/// Each proxy covers deltaTime*speed of its remaining gap per frame: at 60 fps and speed 4 that
	/// is about 0.067 of the gap. If the product reaches 1, Lerp clamps and the proxy snaps onto
	/// its goal.
	/// </summary>
	void FollowCam(){

		cameraPositionProxyTransform.position	= Vector3.Lerp( cameraPositionProxyTransform.position, playerTransform.position + camPosOffset, Time.deltaTime * followSpeedCamera );
		cameraTargetProxyTransform.position		= Vector3.Lerp( cameraTargetProxyTransform.position, targetTransform.position + cameraTargetOffset, Time.deltaTime * followSpeedTarget );

		//move camera and look at
		camTrans.position = cameraPositionProxyTransform.position;
		camTrans.LookAt( cameraTargetProxyTransform.position );
	}
	
	public void SetLookToTriggerSpeed(float spd){
		followSpeedCamera = spd;
		followSpeedTarget = spd;
	}
	
	public void SetShotSpeed(){
		followSpeedCamera = 4f;
		followSpeedTarget = 4f;
	}

	/// <summary>
	/// Same setup as InGameTargetCam, except the look point eases at 0.9 instead of 0.5.
	/// </summary>
	public void StartBossCam(){

		lookThroughTarget = GameObject.Find("_targetcamGizmo") ? GameObject.Find("_targetcamGizmo").transform : GameObject.Find("target").transform;

		//set up camera mode
		cameraMode		= Mode.ingameTarget;
		maxSpeed 		= 0.2f;
		followSpeedCamera	= 0.5f;
		followSpeedTarget	= 0.9f;

		// set up targeted position
		if(!GameObject.Find("_targetcamGizmo")){
			changeTarget( 	"target" 					);
			changeCampos( 	"target" 					);
			camPosOffset 			= new Vector3( 0, 5, -20 );
			cameraTargetOffset 		= Vector3.zero;
			startCamPosOffset		= new Vector3( 0, 0, -10 );
			startTargetOffset		= Vector3.zero;
		} else {
			changeTarget( "_targetcamGizmo" );
			changeCampos( "_targetcamGizmo" );
			camPosOffset 		= Vector3.zero;
			// Looks 5 units ahead along the gizmo's forward direction.
			cameraTargetOffset 	= lookThroughTarget.forward*5;
		}

		// set up misc
		cam.fieldOfView 	= fov;
	}

	// this world will follow the player movements, this is use in the game mechanic level
	public void StartFollowCam(){

		//maximum difference
		maxSpeed = 0f;
		// The capsule now stretches from the camera toward the player object.
		lookThroughTarget = GameObject.Find("__player").transform;

		//set up camera mode
		cameraMode 		= Mode.follow;
		// changeTarget sets the look-at anchor; changeCampos sets the position anchor, which is
		// stored in playerTransform.
		changeTarget( 	"aimTarget" 		);
		changeCampos( 	"aimPosition"		);
		cam.orthographic= false;
		cam.fieldOfView = fov;
		followSpeedCamera	= 4f;
		followSpeedTarget	= 4f;

		camPosOffset 			= Vector3.zero;
		cameraTargetOffset 		= Vector3.zero;
	}

	/// <summary>
	/// Uses the same anchors as follow mode with slower easing of 3, and this is the mode Update
	/// checks for its proxy reaching the anchor.
	/// </summary>
	public void StartTrackbackCam(){
		
		lookThroughTarget = GameObject.Find("__player").transform;
		
		// set up camera mode
		cameraMode 		= Mode.trackback;
		maxSpeed 		= 0f;
		changeTarget( 	"aimTarget" 		);
		changeCampos( 	"aimPosition"		);
		cam.orthographic= false;
		cam.fieldOfView = fov;
		followSpeedCamera	= 3f;
		followSpeedTarget	= 3f;
		
		camPosOffset 			= Vector3.zero;
		cameraTargetOffset 		= Vector3.zero;
	}

	/// <summary>
	/// Switches to the high anchors with easing 2, and leaves lookThroughTarget as the previous
	/// mode set it.
	/// </summary>
	public void HiCam(){

		cameraMode 		= Mode.hicam;
		maxSpeed 		= 0f;
		changeTarget( 	"aimTargetHigh" 	);
		changeCampos( 	"aimPositionHigh"	);
		cam.orthographic= false;
		cam.fieldOfView 	= fov;
		followSpeedCamera	= 2f;
		followSpeedTarget	= 2f;
		
		camPosOffset 			= Vector3.zero;
		cameraTargetOffset 		= Vector3.zero;
	}

	/// <summary>
	/// When the gizmo exists, both anchors are the gizmo: the camera sits on it and looks 5 units
	/// along its forward. Otherwise both anchors are the object named target, with the camera 5 up
	/// and 20 back from it.
	/// </summary>
	public void InGameTargetCam(){

		lookThroughTarget = GameObject.Find("_targetcamGizmo") ? GameObject.Find("_targetcamGizmo").transform : GameObject.Find("target").transform;

		//set up camera mode
		cameraMode 		= Mode.ingameTarget;
		maxSpeed 		= 0.2f;
		followSpeedCamera	= 0.5f;
		followSpeedTarget	= 0.5f;

		// set up targeted position
		if(!GameObject.Find("_targetcamGizmo")){
			changeTarget( 	"target" 					);
			changeCampos( 	"target" 					);
			camPosOffset 			= new Vector3( 0, 5, -20 );
			cameraTargetOffset 		= Vector3.zero;
			startCamPosOffset		= new Vector3( 0, 0, -10 );
			startTargetOffset		= Vector3.zero;
		} else {
			changeTarget( "_targetcamGizmo" );
			changeCampos( "_targetcamGizmo" );
			camPosOffset 		= Vector3.zero;
			cameraTargetOffset 	= lookThroughTarget.forward*5;
		}

		// set up misc
		cam.fieldOfView 	= fov;
	}
	
	/// <summary>
	/// Unlike the other target modes, this one sets the anchors, jumps the proxies onto them, then
	/// shifts them by the start offsets. Without the gizmo, the camera starts 5 up and 30 back from
	/// target and eases in to 5 up and 20 back at speed 0.3.
	/// </summary>
	public void StartTargetCam(){

		//maximum difference
		maxSpeed = 0f;
		lookThroughTarget = GameObject.Find("_targetcamGizmo") ? GameObject.Find("_targetcamGizmo").transform : GameObject.Find("target").transform;

		//set up camera mode
		cameraMode 		= Mode.target;
		followSpeedCamera	= 0.3f;
		followSpeedTarget	= 0.3f;

		// set up targeted position
		if(!GameObject.Find("_targetcamGizmo")){
			changeTarget( 	"target" 					);
			changeCampos( 	"target" 					);
			camPosOffset 			= new Vector3( 0, 5, -20 );
			cameraTargetOffset 		= Vector3.zero;
			startCamPosOffset		= new Vector3( 0, 0, -10 );
			startTargetOffset		= Vector3.zero;
		} else {
			changeTarget( "_targetcamGizmo" );
			changeCampos( "_targetcamGizmo" );
			camPosOffset 		= Vector3.zero;
			cameraTargetOffset 	= lookThroughTarget.forward*5;

			startCamPosOffset 	= -lookThroughTarget.forward*5;
			startTargetOffset 	= -lookThroughTarget.forward*10;
		}

		// set up misc
		cam.fieldOfView 	= fov;

		//jump to gizmos during transition
		JumpToTarget();

		// Added after the jump, so these offsets apply only to the starting pose; FollowCam then
		// eases back toward the plain anchors.
		cameraPositionProxyTransform.position += startCamPosOffset;
		cameraTargetProxyTransform.position += startTargetOffset;
	}

	public void changeTarget( string targetName ){
		targetTransform = GameObject.Find( targetName ).transform;
	}

	public void changeCampos( string targetName ){
		playerTransform = GameObject.Find( targetName ).transform;
	}
}
