/*
 * Posts the shared screenshot and the player's score after a login through the project's
 * `FacebookAccess`. The click starts a login, the login callback starts the post on the main
 * controller, and the share menu is closed right away, so the post finishes even after this menu
 * is gone.
 */
using System.Collections;
using UnityEngine;
using Utils;

public class FacebookPostButton : MenuElement {

    public ShareMenu shareMenu;

    public FacebookPostButton() {
    }

    public override void Start() {
        base.Start();
        this.shareMenu = menuBase as ShareMenu;
    }

    private void OnClick() {
        // Removing the handler before adding it keeps repeated clicks from registering it twice.
        FacebookAccess.loginEvent -= OnLoggedIn;
        FacebookAccess.loginEvent += OnLoggedIn;
        FacebookAccess.Login(MainController.instance.facebookPermissoins);
    }

    private void OnLoggedIn(bool success, string errorMessage) {
        FacebookAccess.loginEvent -= OnLoggedIn;
        if (success) {
            // Runs on `MainController` because this button's menu is left on the next line, and a
            // coroutine owned by an inactive object would stop.
            MainController.instance.StartCoroutine(PostScreenshot());
            menuBase.BackToPreviousMenu();
        }
        else {
            DebugUtils.Log("facebookLoginFailed: " + errorMessage);
        }
    }

    private IEnumerator PostScreenshot() {
        // Blocks until the share menu has loaded its screenshot texture, which is then encoded as
        // PNG with the caption typed in the share menu.
        yield return MainController.instance.StartCoroutine(shareMenu.WaitUntilScreenshotTextureExists());
        FacebookAccess.PostImage(shareMenu.screenshotTexture.EncodeToPNG(), shareMenu.GetCaption());
        // The posted score is the game score rounded down.
        FacebookAccess.PostScore(Mathf.FloorToInt(MainGame.instance.score));

        AnalyticManager.LogEvent("ScreenshotFacebookShared");
    }
}
