/*
 * Plays a queue of clips in order on one audio source, waiting for whatever is playing to finish
 * before starting the next. The coroutine restarts itself after shifting the played clip off the
 * array.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QueuedAudioClips : MonoBehaviour {
	public AudioSource audioSource;
	public AudioClip[] queuedAudioClips;
	public bool loopLastOne;

	private void Start() {
		StartCoroutine(WaitToPlayNextAudio());
	}

	private IEnumerator WaitToPlayNextAudio() {
		if (audioSource != null && audioSource.clip != null) {
			yield return StartCoroutine(Utils.AudioUtils.WaitForAudioSourceEnd(audioSource));
		}

		if (audioSource == null || !audioSource.enabled) {
			Destroy(this);
		} else {
			Utils.AudioUtils.PlayAudio(audioSource, queuedAudioClips[0]);

			// The final clip may loop, and the component then removes itself.
			if (queuedAudioClips.Length == 1) {
				audioSource.loop = loopLastOne;

				Destroy(this);
			} else {
				Utils.ArrayUtils.Shift(ref queuedAudioClips);
			}

			StartCoroutine(WaitToPlayNextAudio());
		}
	}
}
