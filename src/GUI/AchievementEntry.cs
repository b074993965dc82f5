/*
 * Fills one achievement row's labels, icon and progress bar from the `achievement` field when the
 * row first starts. Completed and uncompleted achievements get different description text and
 * icons. The row is filled once, in `Start`, so whoever creates it must assign `achievement`
 * before its first frame.
 */
using UnityEngine;
using Achievements;
using Achievements.Descriptions;
using Utils;

public class AchievementEntry : MonoBehaviour {
	
	public Achievement achievement;
	public UILabel nameLabel;
	public UILabel pointsLabel;
	public UILabel descriptionLabel;
	public UILabel completePercentageLabel;
	public UISprite iconSprite;
	public UISprite progressBarSprite;

	private void Start() {
		Refresh();
	}

	/// <summary>
	/// Does nothing while `achievement` is null. Each label is filled by localizing a description
	/// key.
	/// </summary>
	private void Refresh() {
		if (achievement != null) {
			AchievementDescription description = achievement.description;
			nameLabel.text = LocalizationUtils.Get(description.title);
			// The "points" replacement has to be set before `Get` is called, because the localized
			// "Achievement Points" text takes it from this shared replacement state.
			LocalizationUtils.SetReplacementText("points", description.points.ToString());
			pointsLabel.text = LocalizationUtils.Get("Achievement Points");
			
			if (completePercentageLabel != null) {
				// The label shows the percentage rounded down, so 99.7 displays as "99%".
				completePercentageLabel.text = Mathf.FloorToInt(achievement.percentCompleted) + "%";
			}
			
			if (progressBarSprite != null) {
				// Scales the bar's current x scale by the completed fraction. A width of 200 at
				// 45% becomes 90. Because the existing scale is multiplied, this relies on running
				// once on the prefab's authored scale.
				Vector2 progressBarLocalScale = progressBarSprite.cachedTransform.localScale;
				progressBarLocalScale.x = progressBarLocalScale.x * achievement.percentCompleted / 100f;
				progressBarSprite.cachedTransform.localScale = progressBarLocalScale;
			}
			
			if (achievement.IsCompleted()) {
				descriptionLabel.text = LocalizationUtils.Get(description.achievedDescription);
				iconSprite.spriteName = achievement.description.iconName;
			}
			else {
				descriptionLabel.text = LocalizationUtils.Get(description.unachievedDescription);
				iconSprite.spriteName = achievement.description.iconNameIncompleted;
			}
			// Resizes the sprite to the size of whichever icon was just assigned.
			iconSprite.MakePixelPerfect();
		}
	}
}
