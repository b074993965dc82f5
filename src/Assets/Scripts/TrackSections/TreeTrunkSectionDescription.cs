/*
 * Two descriptions that create the same TreeTrunkSection from their prefab names; the trunk keeps
 * the input-driven rotation direction and the tube reverses it.
 */
using Utils;
using UnityEngine;
using Requirements;

namespace TrackSections
{
	public class TreeTrunkSectionDescription : GameObjectSectionDescription
	{
		public TreeTrunkSectionDescription()
		{
		}

		public override TrackSection CreateTrackSection()
		{
			return new TreeTrunkSection(this, names, false);
		}
	}

	public class TreeTubeSectionDescription : GameObjectSectionDescription
	{
		public TreeTubeSectionDescription()
		{
		}
		
		public override TrackSection CreateTrackSection()
		{
			return new TreeTrunkSection(this, names, true);
		}
	}
}
