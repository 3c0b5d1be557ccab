using UnityEngine;

/// <summary>
/// Draws a white wire box at this position, sized by local scale, ignoring rotation.
/// </summary>
public class _h_BoxGizmo : MonoBehaviour 
{
	void OnDrawGizmos () 
    {	
		Gizmos.color = Color.white;
		Gizmos.DrawWireCube(transform.position, transform.localScale);
	}
}
