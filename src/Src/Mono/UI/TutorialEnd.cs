/*
 * Trigger that ends a tutorial section: a failed check restarts the tutorial, otherwise completion
 * runs only while a tutorial is in progress and the player is alive.
 */
using UnityEngine;
using System.Collections;

public class TutorialEnd : MonoBehaviour
{
    public bool lastTutorial;
    private void OnTriggerEnter()
    {
        if (HasFailed())
        {
            MainGame.instance.RestartTutorial();
        }
        else if (MainGame.instance.IsInTutorial() && !MainGame.instance.playerController.IsDead())
        {
            StartCoroutine(CompleteTutorial());
        }
    }

    /// <summary>
    /// Subclasses override this; this base class never fails.
    /// </summary>
    public virtual bool HasFailed()
    {
        return false;
    }

    private IEnumerator CompleteTutorial()
    {
        // Completion is deferred to the end of the frame. Deactivation comes last because
        // deactivating this object stops its coroutines.
        yield return new WaitForEndOfFrame();
        MainGame.instance.CompleteTutorial(lastTutorial);
        gameObject.active = false;
    }
} 
