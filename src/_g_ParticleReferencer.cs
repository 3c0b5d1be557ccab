/*
 * Scene singleton holding the speed pad particle object, found on first Instance access and
 * cached.
 */
using UnityEngine;

public class _g_ParticleReferencer : MonoBehaviour {
	
	private static _g_ParticleReferencer _instance;
	public GameObject speedPadParticle;
	
	public static _g_ParticleReferencer Instance {
	get {
		if(_instance == null) {
		_instance = FindObjectOfType(typeof(_g_ParticleReferencer)) as _g_ParticleReferencer;
		}
		return _instance;
	}
	}
}
