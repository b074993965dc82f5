/*
 * Hides this settings entry when the social platform has no leaderboard support.
 */
using UnityEngine;

public class FriendMarkerSettingEntry : MonoBehaviour
{
	void Start()
	{
	    if(!MainController.instance.socialPlatformManager.SupportLeaderboard()){
	        Utils.GameObjectUtils.SetForceInactive(gameObject, true);
	    }
	}
}
