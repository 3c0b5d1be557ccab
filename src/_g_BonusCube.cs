/*
 * Holds a private type string and an empty Init; it has no behaviour at runtime.
 */
using UnityEngine;

public class _g_BonusCube : MonoBehaviour {

	private string type = "bonusCube";

	public void Init () {

	}
}
