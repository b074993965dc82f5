/*
 * Resumes the paused game and closes the containing menu, triggered by a click or by the Escape
 * key.
 */
using UnityEngine;

public class ResumeGameButton : MenuElement
{
    public void OnClick()
    {
        MainGame.instance.ResumePausedGame();
        menuBase.Deactivate();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnClick();
        }
    }
}
