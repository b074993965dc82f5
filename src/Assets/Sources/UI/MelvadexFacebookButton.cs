/*
 * Opens the Facebook page URL from localization through the platform and logs a screen view.
 */
using UnityEngine;

public class MelvadexFacebookButton : MonoBehaviour
{
	public void OnClick()
	{
		MainController.instance.platform.ShowWebPage(Localization.instance.Get("MelvadexFacebookUrl"));
        AnalyticManager.LogScreen("Melvadex Facebook");
    }
}
