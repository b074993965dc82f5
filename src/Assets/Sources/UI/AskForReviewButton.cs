/*
 * On click, opens the platform's app review page and logs an analytics screen view.
 */
using UnityEngine;

public class AskForReviewButton : MonoBehaviour
{
    public void OnClick()
    {
		MainController.instance.platform.OpenAskForReviewPage(MainController.instance.iTuneAppId, "com.melvadex.penguin");
		AnalyticManager.LogScreen("Melvadex RateApp");
    }
}
