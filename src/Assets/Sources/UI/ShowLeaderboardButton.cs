/*
 * Removes itself when the social platform lacks leaderboards; otherwise a click opens the
 * leaderboard UI and logs a screen view.
 */
using UnityEngine;
using Social;

public class ShowLeaderboardButton : MonoBehaviour
{
	void Start()
	{
		if(!MainController.instance.socialPlatformManager.SupportLeaderboard()){
			Destroy(gameObject);
		}
	}
	
	public void OnClick()
	{		
		MainController.instance.socialPlatformManager.ShowLeaderboardUI();
		AnalyticManager.LogScreen("GameCenter Screen");
	}
}
