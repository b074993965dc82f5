/*
 * Opens a website URL read from localization through the platform and logs a screen view.
 */
using UnityEngine;

public class MelvadexWebsiteButton : MonoBehaviour
{
	public void OnClick()
	{
		MainController.instance.platform.ShowWebPage(Localization.instance.Get("MelvadexUpsaleUrl"));
        AnalyticManager.LogScreen("Melvadex Website");
    }
}
