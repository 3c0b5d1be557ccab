/*
 * Spins a bonus around the world up axis while it waits. Once EventCall marks it hit, it spins
 * faster, shrinks, places a pooled particle effect at its position and then destroys itself. Init
 * must run first, because it caches the transform and the scale step.
 */
using UnityEngine;

public class _g_Bonus : MonoBehaviour {
	public enum states : int{
		waiting 	= 0,
		hit 		= 1
	};
	private states state;
	
	private float turnSpeed;
	private Vector3 startScale;
	private Vector3 scaleDec;
	private float scaleSpeed;

	public GameObject particleFX;	
	public GameObject particleFXType;
	private GameObject particleGO;

	private float scaleCounter; //after particle bonus will be removed
	
	private Transform trans;
	private Vector3 turnVector;
	
	public void Init () {
		gameObject.isStatic = false;
		trans = transform;
		// 255f/255 is 1, so the step is 0.01 per fixed-step-length of time.
		scaleSpeed = 255f/255*0.010f;
		scaleDec = new Vector3(scaleSpeed,scaleSpeed,scaleSpeed);
		startScale = transform.localScale;
		
		state = states.waiting;
		transform.Rotate (new Vector3(0, Random.Range(0,180), 0), Space.World);
		
		turnSpeed = 4f;
		
		scaleCounter	= 0.5f;
		turnVector = Vector3.zero;
	}
	
	void Update () {

		//this will prevent bonus from using their functions in story
		if( Time.timeScale < 0.1f ) return;
		
		//animate
		if(state == states.waiting){
			// deltaTime/fixedDeltaTime turns the per-step rate into a per-frame rate: with a fixed
			// step of 0.02 and a 0.01 frame, the bonus turns half of turnSpeed degrees.
			trans.Rotate (new Vector3(0, Time.deltaTime / Time.fixedDeltaTime *turnSpeed, 0), Space.World);
		}
		
		//kill
		if(state == states.hit){
			trans.Rotate (new Vector3(0, Time.deltaTime / Time.fixedDeltaTime *turnSpeed, 0), Space.World);
			trans.localScale -= scaleDec * (Time.deltaTime / Time.fixedDeltaTime);
			// The counter falls 0.01 per step from 0.5 and reaches 0.25 after 25 steps, when each
			// scale axis has lost 0.25.
			scaleCounter -= scaleSpeed * (Time.deltaTime / Time.fixedDeltaTime);
			if(scaleCounter <= 0.25f){
				Destroy (gameObject);
			}
		}
		
	}
	
	public void EventCall( _g_Trigger.EventArgs args ) {
		//this will prevent bonus from using their functions in story
		if( Time.timeScale < 0.1f ) return;
		
		state = states.hit;
		turnSpeed = 30f;
		
		particleGO = 			CFX_SpawnSystem.GetNextObject( particleFXType, true );
		particleGO.transform.position = transform.position;
	}
}
