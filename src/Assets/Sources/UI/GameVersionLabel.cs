/*
 * Sets a UILabel on this object to the localized Version text plus the game version.
 */
using UnityEngine;

public class GameVersionLabel : MonoBehaviour
{
	void Start()
	{
		UILabel uiLabel = GetComponent<UILabel>();
		
		if(uiLabel != null){
			uiLabel.text = Utils.LocalizationUtils.Get("Version") + " " + MainController.instance.gameVersion;
		}
	}
}
