/*
 * Ignores the incoming value and the context and always returns the high track-section weight
 * constant.
 */
using Requirements;


namespace Modifiers {
	public class SetTrackSectionWeightHighModifier : ValueModifier {
		public SetTrackSectionWeightHighModifier() {
		}

		public override float Apply(float valueToModify, LevelContext levelContext) {
			return TrackSections.TrackSectionWeightConstants.WEIGHT_HIGH;
		}
	}
}
