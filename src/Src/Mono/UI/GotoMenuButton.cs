/*
 * Opens gotoMenu from the containing menu, which is hidden by default and never destroyed.
 */
using UnityEngine;

public class GotoMenuButton : MenuElement
{
    public MenuBase gotoMenu;
    public bool hideCurrentMenu = true;

    public void OnClick()
    {
        if (gotoMenu != null)
        {
            menuBase.ActivateNextMenu(gotoMenu, hideCurrentMenu, false);
        }
    }
}
