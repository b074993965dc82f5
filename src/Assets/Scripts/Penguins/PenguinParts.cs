/*
 * Toggles named optional child objects on a penguin model. HideAllExtraParts turns off the four
 * listed extras, so a freshly set-up penguin starts without them.
 */
using UnityEngine;
using Utils;

public class PenguinParts {
	public static string VACUUM = "vacuum";
	public static string LADYBUG = "ladybug";
	public static string ROCKET = "rocket";
	public static string ROCKET2 = "rocket2";

	public static string[] ALL_EXTRA_PARTS = {
		VACUUM, LADYBUG, ROCKET, ROCKET2
	};

	public static void HideAllExtraParts(GameObject penguin) {
		foreach (string partName in ALL_EXTRA_PARTS) {
			HidePart(penguin, partName);
		}
	}

	public static void ShowPart(GameObject penguin, string partName) {
		setActiveOnPart(penguin, partName, true);
	}

	public static void HidePart(GameObject penguin, string partName) {
		setActiveOnPart(penguin, partName, false);
	}

	public static void setActiveOnPart(GameObject penguin, string partName, bool active) {
		GameObject partObject = GameObjectUtils.FindChildWithName(penguin, partName);
		// A model without the named child is left unchanged, and no error is raised.
		if (partObject != null) {
			GameObjectUtils.SetForceInactive(partObject, !active);
		}
	}
}
