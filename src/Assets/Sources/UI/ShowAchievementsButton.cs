/*
 * Opens the social platform's achievements UI on click.
 */
using UnityEngine;
using Social;

public class ShowAchievementsButton : MonoBehaviour
{
	public void OnClick()
	{		
		MainController.instance.socialPlatformManager.ShowAchievementsUI();
	}
}
