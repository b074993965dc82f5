/*
 * Base component for a menu screen. It delegates showing, hiding and fading to the UIController on
 * its parent and remembers the menu it was opened from, for back navigation.
 */
using UnityEngine;
using System;

public class MenuBase : MonoBehaviour
{
    [HideInInspector]
    public UIController _uiController;
    public MenuBase prevMenu;

    public bool fadeBackground;
    public bool fadeInEffect;

    public UIController uiController
    {
        get
        {
            if (_uiController == null)
            {
                // The controller must be on the direct parent; a deeper nesting leaves this lookup
                // returning null.
                _uiController = transform.parent.GetComponent<UIController>();
            }

            return _uiController;
        }
    }

    public void BackToPreviousMenu()
    {
        Deactivate();

        // Activate previous menu.
        uiController.ActivateMenu(prevMenu, !fadeInEffect);
    }

    public void ActivateNextMenu(String name, bool hideCurrentMenu, bool destroyCurrentMenu)
    {
        ActivateNextMenu(uiController.GetMenu(name), hideCurrentMenu, destroyCurrentMenu);
    }

    public void ActivateNextMenu(MenuBase nextMenu, bool hideCurrentMenu, bool destroyCurrentMenu)
    {
        MenuBase prev = this;
        // A destroyed menu cannot be returned to, so the next menu gets no previous menu; Unity
        // destroys it after the current frame, so the following call still runs.
        if (destroyCurrentMenu)
        {
            Destroy(gameObject);
            prev = null;
        }
        else if (hideCurrentMenu)
        {
            Deactivate();
        }
        // Activate new menu.
        uiController.ActivateMenu(nextMenu, prev);
    }

    public void Activate()
    {
        uiController.ActivateMenu(this);
    }

    public void Deactivate()
    {
        uiController.DeactivateMenu(this);
    }
}
