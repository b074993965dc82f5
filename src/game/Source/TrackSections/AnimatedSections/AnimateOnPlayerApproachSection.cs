/*
 * Animated section that fires when the player comes within the configured distance of the animated
 * object; the requirement is built from that object's transform.
 */
namespace TrackSections {
	public class AnimateOnPlayerApproachSection : AnimatedSection {
		public AnimateOnPlayerApproachSection(TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames) {}
		
		public AnimateOnPlayerApproachSectionDescription animateOnPlayerApproachSectionDescription {
			get { return (AnimateOnPlayerApproachSectionDescription)trackSectionDescription; }
		}
		
		public override Requirements.Requirement GetRequirementToAnimate() {
			return new Requirements.DistanceToPlayerRequirement(
				animateOnPlayerApproachSectionDescription.distanceToPlayer, 
				animateGameObject.transform
			);
		}
	}
}
