/*
 * Ignores the incoming value and the context and always returns the maximum track-section weight
 * constant.
 */
using Requirements;


namespace Modifiers {
	public class SetTrackSectionWeightMaxModifier : ValueModifier {
		public SetTrackSectionWeightMaxModifier() {
		}

		public override float Apply(float valueToModify, LevelContext levelContext) {
			return TrackSections.TrackSectionWeightConstants.WEIGHT_MAX;
		}
	}
}
