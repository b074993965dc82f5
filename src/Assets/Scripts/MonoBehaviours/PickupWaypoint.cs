/*
 * Draws an editor gizmo for a pickup waypoint: a green sphere and a forward ray.
 */
using UnityEngine;

public class PickupWaypoint : MonoBehaviour {
	public void OnDrawGizmos() {
		Gizmos.color = Color.green;
		Gizmos.DrawSphere(transform.position, 0.2f);
		Gizmos.DrawRay(new Ray(transform.position, transform.forward));
	}
}
