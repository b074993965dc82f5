/*
 * Abstract base for one stretch of level track. It builds a row of track objects, places them
 * after the previous section's end point, and answers position queries by finding the first track
 * object whose track the point has not yet passed. initialize must run before any query: it sets
 * startPoint, fills trackObjects and derives endPoint from the last object. SetEndPoint can later
 * re-anchor the row backwards from a given end. Path length, distance travelled, camera values and
 * forward direction all come from the matching track object, and Destroy releases every object and
 * clears the array.
 */
using Requirements;
using Modifiers;
using Utils; 
using System.Linq; 
using UnityEngine;


namespace TrackSections
{
    public abstract class TrackSection
    {
        /// <summary>
        /// Following section in the track; this class only stores it.
        /// </summary>
        public TrackSection nextTrackSection;

        public DirectionalPoint3 startPoint;
        public DirectionalPoint3 endPoint;

        /// <summary>
        /// CreateTrackObject reads flipped and randomFlip from this description, so subclasses that
        /// call it need one set.
        /// </summary>
        public TrackSectionDescription trackSectionDescription; // if this is null then it probably wasnt created from a description
        public TrackObject[] trackObjects;
        /// <summary>
        /// Summed path length of all earlier sections; GetTotalDistanceTravelled starts its count
        /// from this value.
        /// </summary>
        public float totalPreviousPathLength;

        public TrackSection(TrackSectionDescription trackSectionDescription)
        {
            this.trackSectionDescription = trackSectionDescription;
        }

        public virtual void initialize(LevelContext levelContext)
        {
            // The section begins exactly where the previous one ended, so the context must already
            // hold that end point.
            startPoint = levelContext.lastTrackSectionEndPoint;

            trackObjects = CreateTrackObjects();

            // Must follow CreateTrackObjects, because the end point is read from the last created
            // object; CalculateEndPoint asserts this.
            endPoint = CalculateEndPoint();

            foreach (TrackObject trackObject in trackObjects)
            {
                trackObject.CreatePickups(levelContext);
            }
        }

        public abstract TrackObject[] CreateTrackObjects();

        /// <summary>
        /// Visits the track objects from last to first, matching each one's end waypoint to the
        /// running point and then passing that object's resulting end waypoint on to the object
        /// before it. startPoint is read back from the first object afterwards, so at least one
        /// track object must exist.
        /// </summary>
        public void SetEndPoint(DirectionalPoint3 directionalPoint)
        {
            endPoint = directionalPoint;
            for (int index = trackObjects.Length - 1; index >= 0; --index)
            {
                trackObjects[index].MatchEndWaypointToDirectionalPosition(directionalPoint);
                directionalPoint = trackObjects[index].GetEndWaypoint().ToDirectionalPoint3();
            }
            startPoint = trackObjects[0].GetStartWaypoint().ToDirectionalPoint3();
        }

        public void CreateHighscoreMarker(Social.GameUser gameUser)
        {
            // The marker is parented under the first track object's transform.
            GameObject markerObject = GameObjectDatabase.instance.InstantiateGameObject("UI/ingame_score_marker", trackObjects[0].gameObject.transform);
            markerObject.transform.rotation = startPoint.rotation;
            Vector3 position = startPoint.position;
            // Example: with identity rotation and start (0,0,0), the marker lands at (0,0,3).
            position += startPoint.rotation * Vector3.forward * 3; // a little bit down the track section
            markerObject.transform.position = position;

            TextMesh textMesh = markerObject.GetComponentInChildren<TextMesh>();
            textMesh.text = gameUser.name;

            // update the profile imgage
            Texture2D texture2D = gameUser.profileImage;
            // Only a texture with non-zero width and height replaces the face material; otherwise
            // the prefab's own face stays.
            if (texture2D != null && texture2D.width > 0 && texture2D.height > 0)
            {
                GameObject faceObject = Utils.GameObjectUtils.FindChildWithName(markerObject, "face");
                Material faceMaterial = faceObject.renderer.material;
                faceMaterial.mainTexture = texture2D;
            }
        }

        /// <summary>
        /// Subclasses may override; the base takes the end waypoint of the last track object.
        /// </summary>
        protected virtual DirectionalPoint3 CalculateEndPoint()
        {
            DebugUtils.AssertNotNull(trackObjects, "track objects needs to be created before end point can be calculated.");
            return GetLastTrackObject().GetEndWaypoint().ToDirectionalPoint3();
        }

        /// <summary>
        /// Example: start (0,5,0) and end (3,-2,4) give 5, since the height difference is dropped.
        /// </summary>
        public float GetHorizontalLength()
        {
            Vector3 horDelta = endPoint.position - startPoint.position;
            horDelta.y = 0;
            return horDelta.magnitude;
        }

        private TrackObject GetLastTrackObject()
        {
            return trackObjects[trackObjects.Length - 1];
        }

        /// <summary>
        /// Returns false when the objects were never created or Destroy has already cleared them.
        /// </summary>
        public virtual bool isVisible()
        {
            if (trackObjects != null)
            {
                // if any of the track objects are visible then count as visible
                foreach (TrackObject trackObject in trackObjects)
                {
                    if (Utils.GameObjectUtils.isGameObjectVisible(trackObject.gameObject))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A point counts as past the section only when every track object reports it past its
        /// track.
        /// </summary>
        public bool IsPointPastTrackSection(Vector3 point)
        {
            return GetTrackObjectAtPoint(point) == null;
        }

        /// <summary>
        /// Projects onto the first object the point has not passed; when it has passed all of them
        /// the result is Vector3.zero.
        /// </summary>
        public Vector3 GetClosestPointOnPathFromPoint(Vector3 point)
        {
            Vector3 result = Vector3.zero;

            foreach (TrackObject trackObject in trackObjects)
            {
                if (!trackObject.IsPointPastTrack(point))
                {
                    return trackObject.GetClosestPointOnTrackPath(point);
                }
            }

            return result;
        }

        /// <summary>
        /// Objects are checked in order, so the first unpassed one wins; null means the point is
        /// past the whole section.
        /// </summary>
        private TrackObject GetTrackObjectAtPoint(Vector3 point)
        {
            foreach (TrackObject trackObject in trackObjects)
            {
                if (!trackObject.IsPointPastTrack(point))
                {
                    return trackObject;
                }
            }

            return null;
        }

        public Vector3 GetForwardVectorAtPoint(Vector3 point)
        {
            TrackObject trackObject = GetTrackObjectAtPoint(point);
            // Past every object: keeps the start direction but takes its vertical part from the
            // normalized start-to-end vector, so the slope follows the whole section.
            if (trackObject == null)
            {
                // find out by interpolation
                Vector3 value = startPoint.forward.normalized;
                value.y = (endPoint.position - startPoint.position).normalized.y;
                return value;
            }
            else
            {
                return GetTrackObjectAtPoint(point).GetForwardVectorAtPoint(point); 
            }
        }

        /// <summary>
        /// Past the end of the section, the last track object answers, so the camera keeps a value
        /// instead of failing.
        /// </summary>
        public float GetCameraHeightAtPoint(Vector3 point)
        {
            TrackObject trackObject = GetTrackObjectAtPoint(point);
            if (trackObject == null)
            {
                trackObject = trackObjects[trackObjects.Length - 1];
            }            
            return trackObject.GetCameraHeightAtPoint(point);
        }

        public Quaternion GetCameraRotationAtPoint(Vector3 point)
        {
            TrackObject trackObject = GetTrackObjectAtPoint(point);
            if (trackObject == null)
            {
                trackObject = trackObjects[trackObjects.Length - 1];
            }
            return trackObject.GetCameraRotationAtPoint(point);
        }

        /// <summary>
        /// Searches each object's whole child hierarchy for a PowerupPickup component.
        /// </summary>
        public bool ContainsPowerup()
        {
            foreach (TrackObject trackObject in trackObjects)
            {
                if (trackObject.gameObject.GetComponentInChildren<PowerupPickup>() != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sum of each object's pathLength; an empty array gives 0.
        /// </summary>
        public virtual float GetPathLength()
        {
            float pathLength = 0;
            foreach (TrackObject trackObject in trackObjects)
            {
                pathLength += trackObject.pathLength;
            }
            return pathLength;
        }

        /// <summary>
        /// Adds the full length of each passed object, then the partial length inside the first
        /// unpassed one and stops. Example: previous total 100, objects of length 10 and 20, point
        /// 4 units into the second gives 114. If every object is passed, the whole section length
        /// is added.
        /// </summary>
        public float GetTotalDistanceTravelled(Vector3 point)
        {
            float result = totalPreviousPathLength;
            foreach (TrackObject trackObject in trackObjects)
            {
                if (trackObject.IsPointPastTrack(point))
                {
                    result += trackObject.pathLength;
                }
                else
                {
                    result += trackObject.GetPathLengthTravelled(point);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// After the first call trackObjects is null, so a second call does nothing and isVisible
        /// returns false.
        /// </summary>
        public virtual void Destroy()
        {
            if (trackObjects != null)
            {
                foreach (TrackObject trackObject in trackObjects)
                {
                    trackObject.Destroy();
                }
                trackObjects = null;
            }
        }

        /// <summary>
        /// When randomFlip is set, each call draws its own random flip and the flipped setting is
        /// ignored.
        /// </summary>
        protected virtual TrackObject CreateTrackObject(string name)
        {
            bool flipped = trackSectionDescription.flipped;
            if (trackSectionDescription.randomFlip)
            {
                flipped = Utils.RandomUtils.RandomBool();
            }
            return new TrackObject(name, flipped);
        }

        /// <summary>
        /// Hooks for subclasses; the base does nothing on enter, exit or update.
        /// </summary>
        public virtual void OnPlayerEnter()
        {

        }

        public virtual void OnPlayerExit()
        {
        }

        public virtual void Update()
        {

        }
    }
}
