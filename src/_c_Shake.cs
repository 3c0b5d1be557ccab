/*
 * Each LateUpdate, nudges the object's position by a random offset and, optionally, sets its
 * rotation to a random variation of the rotation stored at start. The strength drops by a fixed
 * step every frame until the component removes itself. Any key press restarts the shake with the
 * inspector values.
 */
using UnityEngine;

public class _c_Shake : MonoBehaviour {

	//shake position of obj
	private 	Vector3 originPosition;
	private 	Quaternion originRotation;

	//params
	private float shake_decay;
	private float shake_intensity;
	public bool useRotation;

	//setting shake posivions
	public float SetShake_decay = 0.001f;
	public float SetShake_intensity = 0.1f;

	public void LateUpdate()
	{
		if (Input.anyKeyDown)
		{
			StartShake();
		}

		UpdateShake();
	}

	public void KillShake(){
		Debug.Log("KillShake");
		Destroy(this);
	}

	void UpdateShake(){


		// With the defaults of 0.1 and 0.001, the shake lasts about 100 frames.
		if (shake_intensity > 0){
			transform.position += Random.insideUnitSphere * shake_intensity;

			if(useRotation){
				// Each quaternion component moves by up to 0.2 times the intensity from
				// originRotation.
				transform.rotation = new Quaternion(
					originRotation.x + Random.Range(-shake_intensity,shake_intensity)*.2f,
					originRotation.y + Random.Range(-shake_intensity,shake_intensity)*.2f,
					originRotation.z + Random.Range(-shake_intensity,shake_intensity)*.2f,
					originRotation.w + Random.Range(-shake_intensity,shake_intensity)*.2f);
			}
			

			shake_intensity -= shake_decay;

			if(shake_intensity <= 0){
				// Removes only this component, not the game object.
				Destroy(this);
			}
		}

	}

	public void StartShake(float intensity, float decay){
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = intensity;
		shake_decay = decay;
	}

	public void StartShake(){
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = SetShake_intensity;
		shake_decay = SetShake_decay;
	}
}
