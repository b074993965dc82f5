/*
 * Links waypoints into a chain: each names its next waypoint, and Awake sets the reverse link on
 * that next one. A waypoint with no previous link counts as the start, and one with no next link
 * as the end. In the editor, a start waypoint with at least four points in its chain also draws
 * the Bézier curve through them.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrackWaypoint : MonoBehaviour {
	public TrackWaypoint nextWaypoint;
	private TrackWaypoint _prevWaypoint;

	public void Awake() {
		if (nextWaypoint != null) {
			nextWaypoint.prevWaypoint = this;
		}
	}

	public Vector3 forward {
		get {
			return transform.forward;
		}
	}

	public TrackWaypoint prevWaypoint {
		get {
			return _prevWaypoint;
		}

		set {
			_prevWaypoint = value;
		}
	}

	/// <summary>
	/// Until the earlier waypoint's Awake has run, every waypoint reports itself as a start.
	/// </summary>
	public bool IsStartWaypoint() {
		return prevWaypoint == null;
	}

	public bool IsEndWaypoint() {
		return nextWaypoint == null;
	}

	public TrackWaypoint GetEndWaypoint() {
		if (nextWaypoint == null) {
			return this;
		}

		return nextWaypoint.GetEndWaypoint();
	}

	public DirectionalPoint3 ToDirectionalPoint3() {
		return new DirectionalPoint3(transform.position, transform.rotation);
	}

	public void OnDrawGizmos() {
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position, 0.2f);
		Gizmos.DrawRay(new Ray(transform.position, forward));
		Gizmos.DrawRay(new Ray(transform.position, transform.up));

		if (IsStartWaypoint()) {
			TrackWaypoint[] waypoints = GetAllWaypointsBelow();
			if (waypoints.Length >= 4) {
				Gizmos.color = Color.red;

				Vector3[] positions = Utils.GameObjectUtils.GetPositionVectors(waypoints);

				Vector3 lastPoint = Utils.BezierUtils.FindBezierPoint(0.0f, positions);

				// Samples t from 0 to 1 in steps of 0.1, drawing ten segments.
				for (int i = 1; i <= 10; i++) {
					Vector3 point = Utils.BezierUtils.FindBezierPoint(i / (float)10, positions);
					Gizmos.DrawLine(lastPoint, point);
					lastPoint = point;
				}
			}
		}
	}

	private TrackWaypoint[] GetAllWaypointsBelow() {
		List<TrackWaypoint> result = new List<TrackWaypoint>();
		for (TrackWaypoint waypoint = this; waypoint != null; waypoint = waypoint.nextWaypoint) {
			result.Add(waypoint);
		}
		return result.ToArray();
	}
}
