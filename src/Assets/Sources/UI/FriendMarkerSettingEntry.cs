using UnityEngine;

public class FriendMarkerSettingEntry : MonoBehaviour
{
	void OnEnable()
	{
	    if(!MainController.instance.socialPlatformManager.SupportLeaderboard()){
	        Utils.GameObjectUtils.SetForceInactive(gameObject, true);
	    }
	}
}
