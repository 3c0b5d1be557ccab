/*
 * Init records every collider in this object and its children in LevelMain.MainObjects, keyed by
 * collider instance ID and mapped to this object.
 */
using UnityEngine;

public class _g_RegisterGO : MonoBehaviour {

void Init() {
	CheckForColliders();
	}

	void CheckForColliders() {
		Collider[] colliders = gameObject.GetComponentsInChildren<Collider>();
		foreach(Collider coll in colliders) { 
		if(!LevelMain.Instance.MainObjects.ContainsKey(coll.GetInstanceID()))LevelMain.Instance.MainObjects.Add(coll.GetInstanceID(), gameObject); 
		else {
			gameObject.name+="ERROR";
			LevelMain.Instance.MainObjects[coll.GetInstanceID()] = gameObject;
			}
		}
	
		if(gameObject.GetComponent<Collider>())  {
		if(!LevelMain.Instance.MainObjects.ContainsKey(gameObject.GetComponent<Collider>().GetInstanceID()))	LevelMain.Instance.MainObjects.Add(gameObject.GetComponent<Collider>().GetInstanceID(), gameObject);
		}
		}
}
