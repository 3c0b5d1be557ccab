/*
 * On Init, levels above 11 hide this mesh and show child _skyBoxNew textured with skybox. Levels
 * 11 and below show this mesh with skyboxOriginal, so level 12 is the first to switch.
 */
using UnityEngine;
public class _g_SkyboxSwitch : MonoBehaviour 
{ 
	public Texture2D skybox;
	public Texture2D skyboxOriginal;
	void Init()
	{
		if(GameManager.CurrentLevel>11)
		{
			gameObject.GetComponent<MeshRenderer>().enabled=false;
			transform.FindChild("_skyBoxNew").gameObject.GetComponent<MeshRenderer>().enabled=true;
			transform.FindChild("_skyBoxNew").gameObject.renderer.material.mainTexture=skybox;
		}
		else
		{
			gameObject.GetComponent<MeshRenderer>().enabled=true;
			gameObject.renderer.material.mainTexture=skyboxOriginal;
		}
	}
}
