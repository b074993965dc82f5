using Requirements;


namespace Modifiers {
	public class SetTrackSectionWeightVeryHighModifier : ValueModifier {
		public SetTrackSectionWeightVeryHighModifier() {
		}

		public override float Apply(float valueToModify, LevelContext levelContext) {
			return 400.0f;
		}
	}
}
