/*
 * Extension methods that replace one coordinate of a Transform's world or local position and keep
 * the other two. Each call reads the current position, builds a new Vector3 and assigns it back,
 * because the Vector3 returned by position or localPosition is a copy that cannot be edited in
 * place.
 */
using UnityEngine;

public static class CTransform{
	
	public static void SetX (this Transform transform, float x) {
		transform.position = new Vector3(x, transform.position.y, transform.position.z);
	}
	
	public static void SetY (this Transform transform, float y) {
		transform.position = new Vector3(transform.position.x, y, transform.position.z);
	}
	
	public static void SetZ (this Transform transform, float z) {
		transform.position = new Vector3(transform.position.x, transform.position.y, z);
	}
	
	public static void SetLocalX (this Transform transform, float x) {
		transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
	}
	
	public static void SetLocalY (this Transform transform, float y) {
		transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
	}
	
	public static void SetLocalZ (this Transform transform, float z) {
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, z);
	}
	

}
