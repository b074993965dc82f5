/*
 * Returns to the previous menu when one is recorded, otherwise just closes the current menu.
 * Escape triggers the same action.
 */
using UnityEngine;

public class MenuBackButton : MenuElement
{
    public void OnClick()
    {
        if (menuBase != null && menuBase.prevMenu != null)
        {
            menuBase.BackToPreviousMenu();
        }
        else if (menuBase != null)
        {
            menuBase.Deactivate();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnClick();
        }
    }
}
