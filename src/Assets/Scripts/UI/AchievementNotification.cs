/*
 * Shows a slide-in banner for each completed achievement, one at a time. Start subscribes to the
 * achievement manager, and each completion joins a queue whose head is the banner on screen. A new
 * coroutine starts only when the queue was empty, so the banners play in order. The object is
 * hidden again once the queue drains.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Achievements.Descriptions;

public class AchievementNotification : MonoBehaviour {
		
	/// <summary>
	/// Local y the banner slides to. The resting position comes from the scene placement captured
	/// in Start.
	/// </summary>
	public float targetY;
		
	public UILabel nameLabel;
	public UILabel descriptionLabel;
	public UISprite iconSprite;
	
	public List<AchievementDescription> achievementDescriptionQueue = new List<AchievementDescription>();
	
	private Transform cachedTransform;
	private Vector3 defaultLocalPosition;
	
	private void Start(){
		MainController.instance.achievementManager.achievementCompleted += OnAchievementCompleted;
		cachedTransform = transform;
		// Captured before anything moves, so every slide returns to the scene's original spot.
		defaultLocalPosition = cachedTransform.localPosition;
		
		// Hidden until the first achievement arrives. Start has already subscribed, so the handler
		// runs even while the object is inactive.
		NGUITools.SetActive(gameObject, false);
	}
	
	private void OnAchievementCompleted(AchievementDescription achievementDescription){
		AddCompletedAChievement(achievementDescription);
	}
	
	public void AddCompletedAChievement(AchievementDescription achievementDescription){
		NGUITools.SetActive(gameObject, true);
		
		achievementDescriptionQueue.Add(achievementDescription);
		// A count of 1 means nothing is playing. Otherwise the running coroutine picks this entry
		// up when its current banner finishes.
		if(achievementDescriptionQueue.Count == 1){
			StartCoroutine(ShowAchievement(achievementDescription));
		}
	}
	
	private IEnumerator ShowAchievement(AchievementDescription achievementDescription){
		nameLabel.text = Utils.LocalizationUtils.Get(achievementDescription.title);
		descriptionLabel.text = Utils.LocalizationUtils.Get(achievementDescription.achievedDescription);
		iconSprite.spriteName = achievementDescription.iconName;
		
		Vector3 targetLocalPosition = defaultLocalPosition;
		targetLocalPosition.y = targetY;
		iTween.MoveTo(
			gameObject, iTween.Hash(
				"position", targetLocalPosition,
				"islocal", true,
				"time", 0.5f,
				"easetype", iTween.EaseType.easeOutQuart)
		);
		
		// This wait includes the 0.5 s slide-in, so the banner rests in place for about 1 s.
		yield return new WaitForSeconds(1.5f);
		
		iTween.MoveTo(
			gameObject, iTween.Hash(
				"position", defaultLocalPosition,
				"islocal", true,
				"time", 0.5f,
				"easetype", iTween.EaseType.easeInQuart)
		);
		
		yield return new WaitForSeconds(0.5f);
		// Remove takes the first matching entry, which is the head being shown, even if the same
		// description was queued twice.
		achievementDescriptionQueue.Remove(achievementDescription);
		if(achievementDescriptionQueue.Count > 0){
			// Chains to the next head, so one coroutine at a time drives the queue.
			StartCoroutine(ShowAchievement(achievementDescriptionQueue[0]));
		}else{
			NGUITools.SetActive(gameObject, false);
		}
	}
}
