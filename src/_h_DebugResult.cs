using UnityEngine;

/// <summary>
/// Puts the text on this TextMesh and enables its MeshRenderer so it shows.
/// </summary>
public class _h_DebugResult : MonoBehaviour {
	
	public void ShowResult(string result)
	{
		gameObject.GetComponent<TextMesh>().text = result;
		gameObject.GetComponent<MeshRenderer>().enabled = true;
	}
}
