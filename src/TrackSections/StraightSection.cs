/*
 * Builds a straight run of track from a start piece, a random number of middle pieces and an end
 * piece. Each piece is placed at the previous piece's end waypoint.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utils;

namespace TrackSections {
	public class StraightSection : TrackSection {
		public int length;
		
		public StraightSection(TrackSectionDescription trackSectionDescription) : base(trackSectionDescription) {}
		
		public StraightSectionDescription straightSectionDescription {
			get { return trackSectionDescription as StraightSectionDescription; }
		}
		
		private int generateLength(LevelContext levelContext) {
			int max = getMaxTrackSectionLength(levelContext);
			int min = getMinTrackSectionLength(levelContext);
			// With max 1 and min 3 the range is negative: a roll of 0.4 gives floor(-0.8) = -1,
			// plus 3, which is 2 middle pieces. Rolls give from 1 to 3.
			return Mathf.FloorToInt(UnityEngine.Random.value * (max - min)) + min;
		}
		
		public override void initialize(LevelContext levelContext) {
			// The length is chosen before base initialization, so any piece building that step
			// triggers already sees it.
			length = generateLength(levelContext);
			base.initialize(levelContext);
		}
		
		private int getMaxTrackSectionLength(LevelContext levelContext) {
			return 1;
		}
		
		private int getMinTrackSectionLength(LevelContext levelContext) {
			return 3;
		}
		
		public override TrackObject[] CreateTrackObjects() {
			List<TrackObject> trackObjectList = new List<TrackObject>();
			trackObjectList.Add(CreateTrackObject(straightSectionDescription.startGameObjectName, startPoint));
			for (int i = 0; i < length; i++) {
				trackObjectList.Add(CreateTrackObject(straightSectionDescription.midGameObjectName, trackObjectList[trackObjectList.Count - 1].GetEndWaypoint().ToDirectionalPoint3()));
			}
			trackObjectList.Add(CreateTrackObject(straightSectionDescription.endGameObjectName, trackObjectList[trackObjectList.Count - 1].GetEndWaypoint().ToDirectionalPoint3()));
			return trackObjectList.ToArray();
		}
		
		private TrackObject CreateTrackObject(string name, DirectionalPoint3 position) {
			// A missing name falls back to the middle piece.
			if (name == null) {
				name = straightSectionDescription.midGameObjectName;
			}
			TrackObject trackObject = CreateTrackObject(name);
			// Aligns the new piece's start waypoint to the given point, chaining it onto the
			// previous piece.
			trackObject.MatchStartWaypointToDirectionalPosition(position);
			return trackObject;
		}
	}
}
