/*
 * Plays in-game background music as an endless alternation between a random interlude clip and a
 * random main theme. Each track waits for the shared global source to finish before the next
 * starts. OnGameOver fades that source and starts a looping game-over clip on a second source.
 * Destroying the component stops and destroys both sources.
 */
using UnityEngine;
using System.Collections;

public class BgMusicPlayer : MonoBehaviour
{
    public AudioClip[] bgAudioClips;
    public AudioClip[] interludeAudioClips;
    private AudioSource bgAudioSource;

    public AudioClip gameOverBgAudioClip;
    private AudioSource gameOverBgAudioSource;

    public void Start()
    {
        bgAudioSource = MainController.instance.CreateGlobalAudioSource();
        // Looping must stay off so the source reaches its end and WaitForAudioSourceEnd returns.
        bgAudioSource.loop = false;
        StartCoroutine(PlayInterlude());
    }

    private IEnumerator PlayInterlude()
    {
        AudioClip interlude = Utils.RandomUtils.PickRandomFromArray(interludeAudioClips);
        Utils.AudioUtils.PlayMusic(bgAudioSource, interlude);
        yield return StartCoroutine(Utils.AudioUtils.WaitForAudioSourceEnd(bgAudioSource));
        // The alternation stops once the source has been destroyed, for which Unity's null
        // comparison returns true, or has been disabled.
        if (bgAudioSource != null && bgAudioSource.enabled)
        {
            StartCoroutine(PlayMainTheme());
        }
    }

    private IEnumerator PlayMainTheme()
    {
        AudioClip theme = Utils.RandomUtils.PickRandomFromArray(bgAudioClips);
        Utils.AudioUtils.PlayMusic(bgAudioSource, theme);
        yield return StartCoroutine(Utils.AudioUtils.WaitForAudioSourceEnd(bgAudioSource));
        if (bgAudioSource != null && bgAudioSource.enabled)
        {
            StartCoroutine(PlayInterlude());
        }
    }

    public void OnGameOver()
    {
        // The background source is handed to an added AudioFadeOut component instead of being
        // stopped here.
        AudioFadeOut fadeOut = gameObject.AddComponent<AudioFadeOut>();
        fadeOut.fadeOutAudioSource = bgAudioSource;

        gameOverBgAudioSource = MainController.instance.CreateGlobalAudioSource();
        gameOverBgAudioSource.loop = true;

        Utils.AudioUtils.PlaySound(gameOverBgAudioSource, gameOverBgAudioClip);
    }

    public void OnDestroy()
    {
        if (bgAudioSource != null)
        {
            bgAudioSource.Stop();
            Destroy(bgAudioSource);
        }
        if (gameOverBgAudioSource != null)
        {
            gameOverBgAudioSource.Stop();
            Destroy(gameOverBgAudioSource);
        }
    }
}
