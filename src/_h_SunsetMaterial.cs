/*
 * On Init above levelStart, uses the provider's static material, which is null unless its Init ran
 * first.
 */
using UnityEngine;

public class _h_SunsetMaterial : MonoBehaviour 
{
	public int levelStart = 11;

	void Init()
	{
		if (GameManager.CurrentLevel > levelStart)
		{
			gameObject.renderer.material = _h_SunsetMaterialProvider.sunsetMaterial;
		}
	}
}
