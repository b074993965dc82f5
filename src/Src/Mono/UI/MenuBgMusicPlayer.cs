/*
 * Starts menu music unless a global source is already playing the interlude or background clip, in
 * which case that source is reused and the music continues uninterrupted. The first time in a run
 * the interlude plays, then the background clip through a QueuedAudioClips component; later starts
 * play the background clip looping straight away.
 */
using UnityEngine;

public class MenuBgMusicPlayer : MonoBehaviour
{
    public AudioClip interludeAudioClip;
    public AudioClip bgMusicAudioClip;
    private AudioSource bgMusicAudioSource;

    /// <summary>
    /// Static so the interlude plays only once per run across every instance and scene.
    /// </summary>
    private static bool interludePlayed = false;
    public void Start()
    {
        if (bgMusicAudioClip != null)
        {
            if (interludeAudioClip != null)
            {
                bgMusicAudioSource = MainController.instance.FindGlobalAudioSource(interludeAudioClip.name);
            }
            if (bgMusicAudioSource == null)
            {
                bgMusicAudioSource = MainController.instance.FindGlobalAudioSource(bgMusicAudioClip.name);
            }
            if (bgMusicAudioSource == null)
            {
                if (!interludePlayed)
                {
                    interludePlayed = true;
                    bgMusicAudioSource = MainController.instance.PlayGlobalMusic(interludeAudioClip);
                    // The queue sits on the global audio listener's object, so it outlives this
                    // menu; loopLastOne keeps the background clip repeating after the interlude.
                    QueuedAudioClips queuedAudioClips = MainController.instance.globalAudioListener.gameObject.AddComponent<QueuedAudioClips>();
                    queuedAudioClips.audioSource = bgMusicAudioSource;
                    queuedAudioClips.loopLastOne = true;
                    queuedAudioClips.queuedAudioClips = new AudioClip[]
                    {
                        bgMusicAudioClip,
                    };
                }
                else
                {
                    bgMusicAudioSource = MainController.instance.PlayGlobalMusic(bgMusicAudioClip);
                    bgMusicAudioSource.loop = true;
                }
            }
        }
    }
    
    public void StopBgMusic()
    {
        if (bgMusicAudioSource != null)
        {
            bgMusicAudioSource.Stop();
            Destroy(bgMusicAudioSource);
        }
    }
}
