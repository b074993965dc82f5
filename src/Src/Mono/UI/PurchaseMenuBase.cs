/*
 * Menu base for shops that can open a not-enough-coins overlay above itself and log that screen.
 */
using UnityEngine;

public class PurchaseMenuBase : MenuBase
{
    public MenuBase notEnoughCoinsMenu;
    public AudioClip defaultBuyAudioClip;

    public void ShowNotEnoughCoinsMenu()
    {
        if (notEnoughCoinsMenu != null)
        {
            // The shop stays visible under the overlay and becomes its previous menu.
            ActivateNextMenu(notEnoughCoinsMenu, false, false);
            AnalyticManager.LogScreen("Not Enough Coins Screen");
        }
    }
}
