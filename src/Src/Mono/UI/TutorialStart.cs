/*
 * Trigger that starts a tutorial with its text and icon when a living player enters, then
 * deactivates itself so it fires once.
 */
using UnityEngine;

public class TutorialStart : MonoBehaviour
{
    public string tutorialText;
    public string tutorialIconName;

    private void OnTriggerEnter()
    {
        if (!MainGame.instance.playerController.IsDead())
        {
            MainGame.instance.StartTutorial(tutorialText, tutorialIconName);
            gameObject.active = false;
        }
    }
} 
