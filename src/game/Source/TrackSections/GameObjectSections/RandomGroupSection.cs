/*
 * After base initialization, keeps a random number of the section's child groups with the
 * configured name and destroys the rest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utils;

namespace TrackSections {
	public class RandomGroupSection : GameObjectSection {
		string[] gameObjectNames;
		
		public RandomGroupSection(TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames) {}
		
		public RandomGroupSectionDescription randomGroupSectionDescription {
			get { return trackSectionDescription as RandomGroupSectionDescription; }
		}
		
		public override void initialize(LevelContext levelContext) {
			base.initialize(levelContext);
			List<GameObject> group = GameObjectUtils.FindChildrenListWithName(gameObject, randomGroupSectionDescription.groupName, 0);
			int groupsToShow = RandomUtils.RangeInt(randomGroupSectionDescription.minGroupsToShow, randomGroupSectionDescription.maxGroupsToShow + 1);
			// For example, 5 groups with 2 to show removes 3 at random; when groupsToShow is at
			// least the group count, nothing is removed.
			int numberOfGroupsToRemove = MathUtils.MaxInt2(0, group.Count - groupsToShow);
			for (int i = 0; i < numberOfGroupsToRemove; i++) {
				GameObject groupObj = RandomUtils.PickRandomFromArray(group);
				// Removing the group before destroying it keeps the same group from being picked
				// twice.
				group.Remove(groupObj);
				UnityEngine.Object.Destroy(groupObj);
			}
		}
	}
}
