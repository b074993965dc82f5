/*
 * Approach-triggered section whose animation target is one randomly chosen child named pillar; the
 * choice is made once because the base class caches the target.
 */
using UnityEngine;
using Utils;

namespace TrackSections {
	public class FallingPillarSection : AnimateOnPlayerApproachSection {
		public FallingPillarSection(TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames) {
			
		}
		
		protected override GameObject GetGameObjectToAnimate() {
			GameObject[] pillars = GameObjectUtils.FindChildrenWithName(gameObject, "pillar", 0);
			return RandomUtils.PickRandomFromArray<GameObject>(pillars);
		}
	}
}
