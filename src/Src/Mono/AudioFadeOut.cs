using UnityEngine;

public class AudioFadeOut : MonoBehaviour
{
    public AudioSource fadeOutAudioSource;
    public float duration = 1.0f;

    private float startTime;
    private float startVolume;

    public void Start()
    {
        startTime = Time.time;
        startVolume = fadeOutAudioSource.volume;
    }

    public void Update()
    {
        float t = (Time.time - startTime) / duration;

        if (t >= 1.0f)
        {
            fadeOutAudioSource.Stop();
            fadeOutAudioSource.enabled = false;
            Destroy(this);
        }
        else
        {
            fadeOutAudioSource.volume = startVolume * (1.0f - t);
        }
    }
}
