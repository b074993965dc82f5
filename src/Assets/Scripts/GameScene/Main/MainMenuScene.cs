/*
 * Sets up the main menu on start by fading the camera in, showing either the leaderboard button
 * group or the normal one, and maybe adding the featured app component. Returning from the
 * background tries the daily reward.
 */
using UnityEngine;
using Utils;

// Holds main menu scene logic.
public class MainMenuScene : MonoBehaviour
{
	public GameObject normalButtonGroup;
	public GameObject gameCenterButtonGroup;
	
	private void Start ()
	{
		// Fade in if fading camera is attached.
		CameraUtils.FadeCamera(0.2f);

		// Enable/disable button groups.
		var supportsLeaderboard = MainController.instance.socialPlatformManager.SupportLeaderboard();
		
		// The two flags are opposite, so one group is always forced inactive.
		GameObjectUtils.SetForceInactive(gameCenterButtonGroup, !supportsLeaderboard);
		GameObjectUtils.SetForceInactive(normalButtonGroup, supportsLeaderboard);
		
		if (ShowTapjoyFeaturedApp.ShouldShow())
		{
			gameObject.AddComponent<ShowTapjoyFeaturedApp>();
		}
	}

	private void OnApplicationPause(bool pause)
	{
		if (!pause && MainController.instance != null)
		{
			MainController.instance.TryShowingDailyReward();
		}
	}
}
