/*
 * Pauses the game and opens the pause menu on top of the current menu, which stays visible and
 * becomes its previous menu.
 */
using UnityEngine;

public class PauseButton : MenuElement
{
    public MenuBase pauseMenu;

    public void OnClick()
    {
        MainGame.instance.gamePaused = true;
        menuBase.ActivateNextMenu(pauseMenu, false, false);
    }
}
