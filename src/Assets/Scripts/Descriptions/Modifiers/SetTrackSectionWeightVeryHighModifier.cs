/*
 * Ignores the incoming value and the context and always returns the very-high track-section weight
 * constant.
 */
using Requirements;


namespace Modifiers {
	public class SetTrackSectionWeightVeryHighModifier : ValueModifier {
		public SetTrackSectionWeightVeryHighModifier() {
		}

		public override float Apply(float valueToModify, LevelContext levelContext) {
			return TrackSections.TrackSectionWeightConstants.WEIGHT_VERY_HIGH;
		}
	}
}
