using UnityEngine;

/// <summary>
/// Draws a white wire sphere of radius 0.5 and a 5-unit line opposite this object's forward
/// direction.
/// </summary>
public class _h_GizmoDirectionInv : MonoBehaviour {
	
	Vector3 scl = new Vector3(0.3f,0.3f,0.3f);	
	
	void OnDrawGizmos ()
	{
		Gizmos.color = Color.white;
		Gizmos.DrawWireSphere(this.transform.position,0.5f);
		Gizmos.DrawLine(this.transform.position,this.transform.position-this.transform.forward* 5);
	
	}
}
