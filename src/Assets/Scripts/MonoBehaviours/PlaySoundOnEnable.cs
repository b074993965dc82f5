/*
 * Plays the attached audio source's clip each time the component is enabled, provided both the
 * source and the clip exist.
 */
using UnityEngine;

public class PlaySoundOnEnable : MonoBehaviour {
	private void OnEnable() {
		AudioSource audioSource = audio;
		if (audioSource != null && audioSource.clip != null) {
			Utils.AudioUtils.PlaySound(audioSource, audioSource.clip);
		}
	}
}
