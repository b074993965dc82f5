/*
 * Reduces a value by the active LessIcicle powerup's percentage, so 30 percent turns 10 into 7.
 * Without that powerup, the value is left unchanged.
 */
namespace Modifiers {
	public class LessIciclePowerupModifier : ValueModifier {
		public LessIciclePowerupModifier() {
		}

		public override float Apply(float valueToModify, LevelContext levelContext) {
			LessIciclePowerup lessIciclePowerup = levelContext.GetPlayerController().GetActivePowerup<LessIciclePowerup>();
			if (lessIciclePowerup != null) {
				return valueToModify * (1.0f - 0.01f * lessIciclePowerup.lessIciclePowerupDescription.percentLess);
			}
			return valueToModify;
		}
	}
}
