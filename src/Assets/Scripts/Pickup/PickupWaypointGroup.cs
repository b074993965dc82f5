/*
 * Holds the pickup waypoints under one group object, sorted along a track object's start-to-end
 * line, and turns them into fish pickup positions spaced along an iTween path through them.
 * Pickups are created under the first waypoint's parent, which is also where
 * ReturnFishPickupsToPool finds them again.
 */
using UnityEngine;
using System.Collections.Generic;

public class PickupWaypointGroup
{
	private PickupWaypoint[] pickupWaypoints;

	public PickupWaypointGroup(PickupWaypoint[] pickupWaypoints) 
	{
		this.pickupWaypoints = pickupWaypoints;
	}

	/// <summary>
	/// Returns null when the group has no waypoints. The comparator returns 1 when x has the
	/// smaller line parameter, so waypoints are ordered by decreasing GetTOnLine value measured
	/// from the end waypoint toward the start.
	/// </summary>
	public static PickupWaypointGroup CreateFromGroupGameObject(GameObject groupGameObject, TrackObject trackObject) 
	{
		PickupWaypoint[] pickupWaypoints = groupGameObject.FindComponentsInChildren<PickupWaypoint>();
		if (pickupWaypoints.Length > 0) 
		{
			Vector3 startWaypointPosition = trackObject.GetStartWaypointPosition();
			Vector3 endWaypointPosition = trackObject.GetEndWaypointPosition();
			System.Array.Sort<PickupWaypoint>(pickupWaypoints, (PickupWaypoint x, PickupWaypoint y) => 
			{
				float xt = Utils.MathUtils.GetTOnLine(endWaypointPosition, startWaypointPosition, x.transform.position);
				float yt = Utils.MathUtils.GetTOnLine(endWaypointPosition, startWaypointPosition, y.transform.position);
				if (xt < yt) {
					return 1;
				}
				else if (yt < xt) {
					return -1;
				}
				return 0;
			});

			return new PickupWaypointGroup(pickupWaypoints);
		}

		return null;
	}

	public void CreatePickups(LevelContext levelContext) 
	{
		Vector3[] points = pickupWaypoints.GetPositionVectors();
		List<Vector3> positions = new List<Vector3>();
		float pickupStepSize = GetPickupStepSize(GetWaypointPathLength(points));
		float t = 0;
		do 
		{
			positions.Add(GetPointOnWaypointPath(points, t));
			t = t + pickupStepSize;
		} 
		while (t < 1);
		MainGame.instance.fishPickupGenerator.GenerateFishPickups(levelContext, positions, GetPickupParent());
	}	

	private Transform GetPickupParent() 
	{
		return pickupWaypoints[0].transform.parent;
	}

	/// <summary>
	/// Gives about 0.45 pickups per unit of length: a path of length 10 gives floor(4.5) = 4, a
	/// step of 1/5, and t = 0, 0.2, 0.4, 0.6, 0.8, so five positions. A zero length gives a step of
	/// 1 and a single position at t = 0.
	/// </summary>
	private float GetPickupStepSize(float pathLength) 
	{
		float stepSize = 1f;
		if (pathLength > 0f) 
		{
			int numberOfPickups = Mathf.FloorToInt(pathLength * 0.45f);
			stepSize = 1f / (numberOfPickups + 1);
		}
		return stepSize;
	}

	public Vector3 GetPointOnWaypointPath(Vector3[] points, float ratio) 
	{
		if (pickupWaypoints.Length > 1) 
		{
			return iTween.PointOnPath(points, ratio);
		}
		else 
		{
			return pickupWaypoints[0].transform.position;
		}
	}

	public float GetWaypointPathLength(Vector3[] points) 
	{
		if (pickupWaypoints.Length > 1) 
		{
			return iTween.PathLength(points);
		}
		else 
		{
			return 0f;
		}
	}
	
    public void ReturnFishPickupsToPool() 
    {
    	FishPickup[] fishPickups = GetPickupParent().gameObject.GetComponentsInChildren<FishPickup>();
    	foreach (FishPickup fishPickup in fishPickups) 
        {
    		fishPickup.gameObject.GameObjectPoolAwareDestroy();
    	}
	}
}
