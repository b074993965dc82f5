/*
 * Opens the buy-coins menu from wherever it is clicked, and plays its idle animation on start.
 */
using UnityEngine;

public class GetCoinsButton : MenuElement
{
    public MenuBase buyCoinsMenu;

    public override void Start()
    {
        // base.Start fills menuBase, which OnClick needs.
        base.Start();

        // Play button's idle animation.
        if (animation != null)
        {
            animation.Play();
        }
    }

    public void OnClick()
    {
        if (menuBase != null)
        {
            menuBase.Deactivate();
        }

        // After the button's own menu is closed, the first active menu in list order is hidden and
        // recorded as the buy menu's previous menu; with none active, the buy menu opens without a
        // back target.
        MenuBase activeMenu = uiController.GetActiveMenu();
        if (activeMenu != null)
        {
            if (activeMenu != buyCoinsMenu)
            {
                activeMenu.ActivateNextMenu(buyCoinsMenu, true, false);
            }
        }
        else
        {
            uiController.ActivateMenu(buyCoinsMenu);
        }
    }
}
