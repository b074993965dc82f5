/*
 * Share preview screen. On start it has the game over menu load the screenshot onto the preview
 * renderer's material, keeps a reference to that texture, and stretches the preview to the image's
 * aspect ratio. Other code waits on `WaitUntilScreenshotTextureExists` before posting, and reads
 * or sets the editable caption.
 */
using System.Collections;

using UnityEngine;
using Utils;

public class ShareMenu : MenuBase {
    public GameOverMenu gameOverMenu;
    public UIInput captionInput;

    /// <summary>
    /// Refers to the texture owned by `GameOverMenu`, which destroys it.
    /// </summary>
    public Texture2D screenshotTexture;
    public Renderer screenshotRenderer;

    private void Start() {
        StartCoroutine(SetScreenshot());
    }

    private IEnumerator SetScreenshot() {
        yield return StartCoroutine(gameOverMenu.CaptureScreenShotToTexture(screenshotRenderer.material));
        // Assigning this field releases any coroutine waiting in
        // `WaitUntilScreenshotTextureExists`.
        screenshotTexture = screenshotRenderer.material.mainTexture as Texture2D;
        ScaleToFitTextureAspectRatio(screenshotRenderer.transform, screenshotTexture);
    }

    private void ScaleToFitTextureAspectRatio(Transform transformToScale, Texture texture) {
        Vector3 localScale = transformToScale.localScale;
        // Keeps the x scale and sets z in proportion. With x at 2 and a 640 by 960 image, z
        // becomes 3.
        localScale.z = localScale.x * texture.height / texture.width;
        transformToScale.localScale = localScale;
    }

    public IEnumerator WaitUntilScreenshotTextureExists() {
        // Checks once per frame with no time limit.
        while (screenshotTexture == null) {
            yield return null;
        }
    }

    public string GetCaption() {
        return captionInput.text;
    }

    public void SetCaption(string captionText) {
        captionInput.text = captionText;
    }
}
