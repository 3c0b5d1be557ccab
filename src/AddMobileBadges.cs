/*
 * Clones two badge prefabs from Resources at startup, gives both this object's parent, puts both
 * one unit along negative z from this object, and scales them alike.
 */
using UnityEngine;

public class AddMobileBadges : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
        //Create iOS Buttons
        GameObject prefab1 = Instantiate(Resources.Load("7_Button IOS")) as GameObject;
        // Needs a parent here; position is then set in world space, so reparenting can't shift it.
        prefab1.transform.parent = gameObject.transform.parent.transform;
        prefab1.transform.position = gameObject.transform.position + new Vector3(0.0f, 0.0f, -1.0f); //fix prefab into cameras View
        prefab1.transform.localScale = new Vector3(0.600096f, 0.600096f, 0.600096f);
        
        //Create Android Buttons
        GameObject prefab2  = Instantiate(Resources.Load("8_Button Android")) as GameObject;
        prefab2.transform.parent = gameObject.transform.parent.transform;
        prefab2.transform.position = gameObject.transform.position + new Vector3(0.0f, 0.0f, -1.0f); //fix prefab into cameras View
        // Local scale, so the parent's scale multiplies it.
        prefab2.transform.localScale = new Vector3(0.600096f, 0.600096f, 0.600096f);

    }
}
