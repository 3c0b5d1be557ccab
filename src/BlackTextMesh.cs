using UnityEngine;

public class BlackTextMesh : MonoBehaviour 
{	
	// Use this for initialization
	void Start () 
	{
		renderer.material.color = Color.black;
	}
}
