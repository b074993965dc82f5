/*
 * Approach-triggered section that picks its animation at random from the description's list.
 * AnimatedSection asks for the name once during initialization, so each section instance plays one
 * randomly chosen animation.
 */
using Utils;

namespace TrackSections {
	public class RandomAnimateOnPlayerApproachSection : AnimateOnPlayerApproachSection {
		public RandomAnimateOnPlayerApproachSection(TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames) {
			
		}
		
		public RandomAnimateOnPlayerApproachSectionDescription randomAnimateOnPlayerApproachSectionDescription {
			get { return (RandomAnimateOnPlayerApproachSectionDescription)trackSectionDescription; }
		}
		
		public override string GetAnimationName() {
			return RandomUtils.PickRandomFromArray(randomAnimateOnPlayerApproachSectionDescription.animationNames);
		}

	}
}
