/*
 * When this object's trigger overlaps a collider listed in LevelMain's MainObjects table, that
 * object's material becomes transMat on entry and normalMat on exit.
 */
using UnityEngine;

public class _c_ColliderHelper : MonoBehaviour 
{
	
	private float distanceToCollider;
	private _c_FollowCamera cameraScript;
	private GameObject gameCamera;

	public Material transMat;
	public Material normalMat;

	private void Init()
	{
		gameCamera = GameObject.Find("_GameCamera");
		cameraScript = gameCamera.GetComponent<_c_FollowCamera>();
	}


	/// <summary>
	/// The lookup uses the collider's own instance ID, so an object is affected only if it was
	/// registered under that ID.
	/// </summary>
	private void OnTriggerEnter(Collider col)
	{
		// short circuit when not on a Object and skip other vars below		
		if (!LevelMain.Instance.MainObjects.ContainsKey(col.GetInstanceID())) return;

		if (LevelMain.Instance.MainObjects[col.GetInstanceID()].GetComponent<Renderer>())
		{
			LevelMain.Instance.MainObjects[col.GetInstanceID()].renderer.material = transMat;
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (!LevelMain.Instance.MainObjects.ContainsKey(col.GetInstanceID())) return;
		if (LevelMain.Instance.MainObjects[col.GetInstanceID()].GetComponent<Renderer>())
		{
			// Exit always sets normalMat; it does not restore whatever material the object had
			// before entry.
			LevelMain.Instance.MainObjects[col.GetInstanceID()].renderer.material = normalMat;
		}
	}
}
