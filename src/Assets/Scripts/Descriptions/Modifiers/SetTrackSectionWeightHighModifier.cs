using Requirements;


namespace Modifiers {
	public class SetTrackSectionWeightHighModifier : ValueModifier {
		public SetTrackSectionWeightHighModifier() {
		}

		public override float Apply(float valueToModify, LevelContext levelContext) {
			return 320.0f;
		}
	}
}
