using UnityEngine;

/// <summary>
/// On Init, publishes the inspector material through a static field that _h_SunsetMaterial reads.
/// </summary>
public class _h_SunsetMaterialProvider : MonoBehaviour 
{
	public Material _sunsetMaterial;
	public static Material sunsetMaterial;

	void Init()
	{
		sunsetMaterial = _sunsetMaterial;
	}
}
