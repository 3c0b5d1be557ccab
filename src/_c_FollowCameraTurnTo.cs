using UnityEngine;

public class _c_FollowCameraTurnTo : MonoBehaviour
{
	public float fov;
	private Camera cam;

	private Transform cameraPositionProxyTransform;
	private Transform cameraTargetProxyTransform;

	private Transform playerTransform;
	private Transform targetTransform;
	public bool flyCam = true;
	public float orthoSize = 10.5f;
	private Transform camTrans;
	public Vector3 camPosOffset = Vector3.zero;
	public Vector3 cameraTargetOffset = Vector3.zero;
	private Vector3 camPosOffsetStore;
	private Vector3 cameraTargetOffsetStore;
	private Vector3 camDiff = Vector3.zero;
	private Vector3 targetDiff = Vector3.zero;
	public float followSpeedCamera = 0.3f;
	public float followSpeedTarget = 0.3f;
	private float lookSpeed = 1.0f;
	private float moveSpeed = 0.25f;
	private float rotationX = 0.0f;
	private float rotationY = 0.0f;



	public void Init ()
	{
		
		camTrans = transform;
		cameraPositionProxyTransform = GameObject.Find("camPosition").transform;
		cameraTargetProxyTransform = GameObject.Find("camTarget").transform;
		
		cam = GetComponent<Camera>();

		fov = cam.fieldOfView;


		camPosOffsetStore = camPosOffset;
		cameraTargetOffsetStore = cameraTargetOffset;



		ThirdPersonCam(); // 3rd person cam is standard view
						  // You can change this if you like
	}
	void Update ()
	{
		if((Time.timeScale) < 0.1) // if timescale is 0 or practically 0
			return; // exit function now


		// Please disable flyCam right away since we are working in a game environment.
		// I've placed this here so you can test out the camera while working inside the editor 
		// so don't copy this little portion of code when you export it into your game environment :)

		if (!flyCam && !Input.GetKey(KeyCode.LeftShift)) // if we are not in fly cam and we are not pressing LEFT SHIFT (you can change this, it's just for 'testing' purposes.
		{
			FollowCam(); // then perform the FollowCam() function
			
		}

		else // else we are flying (also used for debugging only)
		{

			FlyCam(); // so perform the FlyCam() function
		}
	}
	void FollowCam ()
	{


		cameraPositionProxyTransform.position = Vector3.Lerp(cameraPositionProxyTransform.position, playerTransform.position + camPosOffset, Time.deltaTime * 10.0f);
		cameraTargetProxyTransform.position = Vector3.Lerp(cameraTargetProxyTransform.position, targetTransform.position + cameraTargetOffset, Time.deltaTime * 8.0f);

		camTrans.position = cameraPositionProxyTransform.position;
		camTrans.LookAt(cameraTargetProxyTransform.position);
	}

	private void FlyCam () // Debug Usage. Not for game usage when you export to your game, disable flyCam, up at the top, a public bool var. See? :)
	{		
			rotationX += Input.GetAxis("Mouse X") * lookSpeed;
			rotationY += Input.GetAxis("Mouse Y") * lookSpeed;
			rotationY = Mathf.Clamp (rotationY, -90, 90);
			camTrans.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
			camTrans.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);
			camTrans.position += transform.forward * moveSpeed * Input.GetAxis("Vertical"); //normal move
			camTrans.position += transform.right * moveSpeed * Input.GetAxis("Horizontal");
		camTrans.Translate(new Vector3(0,-Input.GetAxis("Height") * moveSpeed,0));// normal height
		
	}


	//Fov methods. Useful for multiple cams using the same camera, and cutscene stuff afterwards. Like snapshot/slow-mo sniper death scenes
	public void setFOV(params string[] args) //full
	{
		if(!cam.orthographic)
			cam.fieldOfView = float.Parse(args[0]);
		else
			cam.orthographicSize = float.Parse(args[0]);
	}

	public void changeFov(float amount) // to tween
	{
		if(!cam.orthographic)
			cam.fieldOfView += amount;
		else
			cam.orthographicSize += amount;
		

	}
	

	//Internal camera Objects.
	//Useful for switching between different objects/cameras you need to script up.
	//Increases flexibility of the camera. Not a 'one mold fits all' thing.
	public void ThirdPersonCam()
	{

		changeTarget("aimTarget");
		changeCampos("aimPosition");

		cam.orthographic = false;
		cam.fieldOfView = fov;
		followSpeedCamera = 0.3f;
		followSpeedTarget = 0.3f;

		camPosOffset = new Vector3(0,11,-10);
		cameraTargetOffset = new Vector3(0,4f,3f);
	}

	public void SideViewCam()
	{
		
		cam.orthographic = false;
		cam.fieldOfView = 40;
		camPosOffset = new Vector3(-15,15,5);
		cameraTargetOffset = new Vector3(0,0,5f);

	}

	public void TargetCam()
	{
		followSpeedCamera = 0.005f;
		followSpeedTarget = 0.01f;
		changeTarget("golfTarget");
		changeCampos("golfTarget");

		cam.fieldOfView = fov;
		camPosOffset = new Vector3(0,10,-20);
		cameraTargetOffset = Vector3.zero;
	}




	public void changeTarget(string targetName)
	{
		targetTransform = GameObject.Find(targetName).transform;
		Debug.Log (targetName + targetTransform);
	}

	public void changeCampos(string targetName)
	{
		playerTransform = GameObject.Find(targetName).transform;
		Debug.Log (targetName + playerTransform);
	}


}
