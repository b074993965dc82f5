using UnityEngine;

namespace TrackSections {
	public class GameObjectSection : TrackSection {
		string[] gameObjectNames;
		
		public GameObjectSection(TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription) {
			this.gameObjectNames = gameObjectNames;
		}
		
		/// <summary>
		/// Valid only after the track objects exist. It is the first piece's object.
		/// </summary>
		public GameObject gameObject {
			get { return trackObjects[0].gameObject; }
		}
		
		/// <summary>
		/// Each piece's start is matched to the previous piece's end, so the pieces join end to
		/// end.
		/// </summary>
		public override TrackObject[] CreateTrackObjects() {
			TrackObject[] trackObjects = new TrackObject[gameObjectNames.Length];
			DirectionalPoint3 firstStartDP = startPoint;
			//create the track objects and attach them together, all have the start point = the previous end point.
			for (int i = 0; i < gameObjectNames.Length; i++) {
				trackObjects[i] = CreateTrackObject(gameObjectNames[i]);
				trackObjects[i].MatchStartWaypointToDirectionalPosition(firstStartDP);
				firstStartDP = trackObjects[i].GetEndWaypoint().ToDirectionalPoint3();
			}
			//we don't modify the waypointobjectrotations algorithmically based on the waypoint angles.
			return trackObjects;
		}
	}
}
