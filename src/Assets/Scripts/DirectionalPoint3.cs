/*
 * Holds a position and rotation; forward is recomputed on every read by rotating the unit forward
 * axis.
 */
using UnityEngine;

public class DirectionalPoint3 {
	public Vector3 position;
	public Quaternion rotation;
	
	public DirectionalPoint3(Vector3 position, Quaternion rotation) {
		this.position = position;
		this.rotation = rotation;
	}
	
	public Vector3 forward {
		get {
			return rotation * Vector3.forward;
		}
	}
}
