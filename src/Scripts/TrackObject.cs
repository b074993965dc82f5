/*
 * Wraps one instantiated track piece and exposes its path as an ordered chain of waypoints. The
 * constructor instantiates the prefab under the root scene, resets it to the origin and optionally
 * mirrors it. Callers then align the piece to its neighbours by moving and rotating the whole
 * object so that a start or end waypoint meets a given point and direction. Path queries treat the
 * piece as a straight line from the first waypoint to the last, and subclasses can override them.
 * Pickup groups are built lazily and returned to their pool in Destroy.
 */
using UnityEngine;
using System.Collections.Generic;
using Utils;

public class TrackObject
{
    private GameObject _gameObject;
    private TrackWaypoint[] _waypoints;
    private PickupWaypointGroup[] _pickupWaypointGroups;
    private PickupWaypointGroup defaultPickupWaypointGroup;
    private float _pathLength;

    public TrackObject(string name, bool flipped)
    {
        _gameObject = MainController.instance.InstantiateGameObjectUnderRootScene(name);
		gameObject.transform.position = Vector3.zero;

        if (flipped)
        {
            // Flipping happens before the default pickup group is built, so that group is created
            // on the mirrored object.
            Flip();
        }

        // The root object itself serves as the default group; the result can be null, which
        // CreatePickups and Destroy check for.
        defaultPickupWaypointGroup = PickupWaypointGroup.CreateFromGroupGameObject(gameObject, this);
    }

    private void Flip()
    {
        // flip object
        _gameObject.transform.localScale = new Vector3(-_gameObject.transform.localScale.x, _gameObject.transform.localScale.y, _gameObject.transform.localScale.z);

        // flip each waypoint
        foreach (TrackWaypoint waypoint in waypoints)
        {
            // Mirroring in X reverses headings, so each waypoint's yaw is negated to match while
            // pitch and roll stay. Reading waypoints here also fills the sorted waypoint cache.
            Quaternion rotation = waypoint.transform.rotation;
            Vector3 eulerAngles = rotation.eulerAngles;
            rotation.eulerAngles = new Vector3(eulerAngles.x, -eulerAngles.y, eulerAngles.z);
            waypoint.transform.rotation = rotation;
        }
    }

    public GameObject gameObject
    {
        get
        {
            return _gameObject;
        }
    }

    public TrackWaypoint[] waypoints
    {
        get
        {
            if (_waypoints == null)
            {
                // Example: children found in the order C, A, B, with A the start and A linking to
                // B and B to C, end up as A, B, C.
                _waypoints = gameObject.GetComponentsInChildren<TrackWaypoint>();
                int waypointIndex = 0;

                // At this point, _waypoints will contain the waypoints in order from
                // when they come in as children. The below order takes precendence,
                // because it sorts the list by index as it finds the start and follows
                // the pointers through the list.
                for (TrackWaypoint currentWaypoint = FindStartWaypoint(_waypoints); currentWaypoint != null; currentWaypoint = currentWaypoint.nextWaypoint)
                {
                    _waypoints[waypointIndex++] = currentWaypoint;
                }
            }

            return _waypoints;
        }
    }

    public PickupWaypointGroup[] pickupWaypointGroups
    {
        get
        {
            if (_pickupWaypointGroups == null)
            {
                // Only children tagged PickupGroup count, and groups that fail to build are left
                // out.
                GameObject[] pickupWaypointGroupGameObjects = GameObjectUtils.FindChildrenWithTag(gameObject, "PickupGroup");
                List<PickupWaypointGroup> pickupWaypoints = new List<PickupWaypointGroup>();
                foreach (GameObject go in pickupWaypointGroupGameObjects)
                {
                    PickupWaypointGroup pickupWaypointGroup = PickupWaypointGroup.CreateFromGroupGameObject(go, this);
                    if (pickupWaypointGroup != null)
                    {
                        pickupWaypoints.Add(pickupWaypointGroup);
                    }
                }

                _pickupWaypointGroups = pickupWaypoints.ToArray();
            }

            return _pickupWaypointGroups;
        }
    }

    private TrackWaypoint FindStartWaypoint(TrackWaypoint[] waypoints)
    {
        foreach (TrackWaypoint waypoint in waypoints)
        {
            if (waypoint.IsStartWaypoint())
            {
                return waypoint;
            }
        }

        return null;
    }

    public TrackWaypoint GetStartWaypoint()
    {
        // Start and end rely on the waypoints array being in path order and holding at least one
        // waypoint.
        return waypoints[0];
    }

    public TrackWaypoint GetEndWaypoint()
    {
        return waypoints[waypoints.Length - 1];
    }

    public Vector3 GetStartWaypointPosition()
    {
        return GetStartWaypoint().transform.position;
    }

    public Vector3 GetEndWaypointPosition()
    {
        return GetEndWaypoint().transform.position;
    }

    public void MatchPositionOffset(Vector3 newPosition, Vector3 existingPosition)
    {
        // Translates the whole object by the gap, so the point at existingPosition ends up at
        // newPosition.
        gameObject.transform.position += (newPosition - existingPosition);
    }

    public void MatchRotationOffset(Quaternion rotation, Quaternion existingRotation, Vector3 rotateCenter)
    {
        // The applied rotation is the Euler-angle difference, converted to an axis and angle and
        // applied around rotateCenter, so the waypoint at that center stays in place.
        Vector3 eulerAngles = rotation.eulerAngles - existingRotation.eulerAngles;

        float angle;
        Vector3 axis;
        Quaternion.Euler(eulerAngles).ToAngleAxis(out angle, out axis);
        
        gameObject.transform.RotateAround(rotateCenter, axis, angle);
    }

    public void MatchStartWaypointToDirectionalPosition(DirectionalPoint3 directionalPoint)
    {
        TrackWaypoint startWaypoint = GetStartWaypoint();
        Transform startTransform = startWaypoint.transform;

        MatchPositionOffset(directionalPoint.position, startTransform.position);
        // Position is matched first, and startTransform.position is read again afterwards, so the
        // rotation pivots around the start waypoint at its new location.
        MatchRotationOffset(directionalPoint.rotation, startWaypoint.transform.rotation, startTransform.position);
    }

    public void MatchEndWaypointToDirectionalPosition(DirectionalPoint3 directionalPoint)
    {
        TrackWaypoint endWaypoint = GetEndWaypoint();
        Transform endTransform = endWaypoint.transform;

        MatchPositionOffset(directionalPoint.position, endTransform.position);
        MatchRotationOffset(directionalPoint.rotation, endWaypoint.transform.rotation, endTransform.position);
    }

    public bool IsPointPastTrack(Vector3 point)
    {
        TrackWaypoint endWaypoint = GetEndWaypoint();

        // Signed distance along the end waypoint's forward direction. Example: with the end at
        // z=10 facing (0,0,1), a point at z=12 gives 2 and counts as past, while z=8 gives -2.
        float distanceToTrackPlane = Vector3.Dot(point - endWaypoint.transform.position, endWaypoint.forward);
        return distanceToTrackPlane >= 0f;
    }

    public bool IsPointABeforeBOnTrackPath(Vector3 pointA, Vector3 pointB)
    {
        Vector3 startPosition = this.GetStartWaypointPosition();
        Vector3 endPosition = this.GetEndWaypointPosition();

        // Both points are parameterised on the same line, passed end first and then start, and
        // compared by that parameter.
        float tA = MathUtils.GetTOnLine(endPosition, startPosition, pointA);
        float tB = MathUtils.GetTOnLine(endPosition, startPosition, pointB);

        return tA < tB;
    }

    // NOTE: For now only doing horizontal matching
    public virtual Vector3 GetClosestPointOnTrackPath(Vector3 point)
    {
        Vector3 startPos = GetStartWaypointPosition();
        Vector3 endPos = GetEndWaypointPosition();

        return MathUtils.GetClosestPointOnLine(endPos, startPos, point);
    }

    public virtual Vector3 GetForwardVectorAtPoint(Vector3 point)
    {
        Vector3 startWaypointForward = GetStartWaypoint().forward.normalized;
        float endWaypointY = (GetEndWaypointPosition() - GetStartWaypointPosition()).normalized.y;
        // The start heading keeps its horizontal part but takes the vertical slope of the whole
        // piece, and it is not renormalized. Example: forward (0,0,1), start (0,0,0) and end
        // (0,-3,4) give (0,-0.6,1).
        startWaypointForward.y = endWaypointY;
        return startWaypointForward;
    }

    public virtual float GetCameraHeightAtPoint(Vector3 point)
    {
        return GetClosestPointOnTrackPath(point).y;
    }

    public virtual Quaternion GetCameraRotationAtPoint(Vector3 point)
    {
        // Uses the end waypoint's rotation for every point on this piece.
        return GetEndWaypoint().transform.rotation;
    }

    public virtual float CalculatePathLength()
    {
        return (GetStartWaypointPosition() - GetEndWaypointPosition()).magnitude;
    }

    public float pathLength
    {
        get
        {
            // Zero means not yet computed, so a zero-length piece is recomputed on every read.
            if (_pathLength == 0)
            {
                _pathLength = CalculatePathLength();
            }

            return _pathLength;
        }
    }

    public virtual float GetPathLengthTravelled(Vector3 point)
    {
        // Scales the point's parameter along the start-to-end line by the cached length.
        return pathLength * MathUtils.GetTOnLine(GetStartWaypointPosition(), GetEndWaypointPosition(), point);
    }

    public void CreatePickups(LevelContext levelContext)
    {
        if (defaultPickupWaypointGroup != null)
        {
            defaultPickupWaypointGroup.CreatePickups(levelContext);
        }

        // NOTE: This won't work for multiple groups, but doesn't support any use
        // case we have. In those cases, you would end up with attract pickups from
        // multiple groups.
        if (pickupWaypointGroups.Length > 0)
        {
            // Besides the default group, only one tagged group is chosen, at random.
            PickupWaypointGroup pickupWaypointGroup = Utils.RandomUtils.PickRandomFromArray(pickupWaypointGroups);
            pickupWaypointGroup.CreatePickups(levelContext);
        }
    }

    public void Destroy()
    {
        if (defaultPickupWaypointGroup != null)
        {
            defaultPickupWaypointGroup.ReturnFishPickupsToPool();
        }

        // Reading pickupWaypointGroups here builds the groups if they were never built.
        foreach (PickupWaypointGroup pickupWaypointGroup in pickupWaypointGroups)
        {
            pickupWaypointGroup.ReturnFishPickupsToPool();
        }

        if (gameObject != null)
        {
            MonoBehaviour.Destroy(gameObject);
            // Cleared so that the null check skips destruction on a repeated call.
            _gameObject = null;
        }
    }
}
