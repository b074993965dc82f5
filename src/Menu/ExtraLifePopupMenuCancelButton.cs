/*
 * Closing the extra life popup without buying. The game gets the same completion call as a
 * purchase does.
 */
using UnityEngine;
using Utils;

public class ExtraLifePopupMenuCancelButton : MenuElement {

    public ExtraLifePopupMenuCancelButton() {
    }

    private void OnClick() {
        menuBase.Deactivate();
        MainGame.instance.OnExtraLifePopupCompleted();
    }
}
