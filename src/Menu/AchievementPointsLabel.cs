/*
 * Shows the player's achieved and total achievement points in the attached label, recomputed every
 * time the object is enabled.
 */
using Achievements;
using UnityEngine;
using Utils;

public class AchievementPointsLabel : MonoBehaviour {
	
	public UILabel label;

	private void Awake() {
		// Replaces any label assigned in the inspector with this object's own `UILabel`.
		label = GetComponent<UILabel>();
	}
	
	private void OnEnable() {
		int achievedAchievementPoints;
		int totalAchievementPoints;
		MainController.instance.achievementManager.GetPoints(out achievedAchievementPoints, out totalAchievementPoints);
		// The replacement becomes "achieved/total", for example "35/120", and must be set before
		// the localized text is fetched.
		LocalizationUtils.SetReplacementText("points", achievedAchievementPoints + "/" + totalAchievementPoints);
		label.text = LocalizationUtils.Get("Achievement Points");
	}
}
