/*
 * Tags each AudioSource with a music or sound marker component so that playback obeys the "music"
 * and "sound" preferences. PlayMusic, PlaySound and PlaySoundOneShot first attach the matching
 * marker, then set the clip and play only if the preference is on. SetMusic and SetSound broadcast
 * a setting message through MainController, which reaches the markers' OnMusicSettingChange and
 * OnSoundSettingChange handlers. WaitForAudioSourceEnd is a coroutine that keeps yielding while a
 * source is still playing or is held silent by the settings.
 */
using System;
using System.Collections;
using UnityEngine;

public class AudioSourceMusic : AudioSourceType {
	
	/// <summary>
	/// Music pauses instead of stopping, so switching it back on resumes from the same position.
	/// </summary>
	void OnMusicSettingChange(bool on) {
		if (on) {
			audioSource.Play();
		} else {
			audioSource.Pause();
		}
	}
}

public class AudioSourceSound : AudioSourceType {
		
	void OnSoundSettingChange(bool on) {
		if (on) {
			// Only looping sounds restart when sound is re-enabled; one-shot sounds stay stopped.
			if (audioSource.loop) {
				audioSource.Play();
			}
		} else {
			audioSource.Stop();
		}
	}
}

public abstract class AudioSourceType : MonoBehaviour {
	public AudioSource audioSource;
	
	/// <summary>
	/// Removes this marker once its AudioSource has been destroyed.
	/// </summary>
	private void Update() {
		if (audioSource == null) {
			Destroy(this);
		}
	}
}

namespace Utils {
	public class AudioUtils {
		/// <summary>
		/// A GameObject may carry several AudioSources, so the marker is matched by reference to
		/// this exact source.
		/// </summary>
		private static AudioSourceType GetAudioSourceType(AudioSource audioSource) {
			var attachedAudioSourceTypes = audioSource.GetComponents<AudioSourceType>();
			foreach (var audioSourceType in attachedAudioSourceTypes) {
				if (audioSourceType.audioSource == audioSource) {
					return audioSourceType;
				}
			}
            return null;
		}
	
		private static AudioSourceType SetAudioSourceType<T>(AudioSource audioSource) where T : AudioSourceType {
			AudioSourceType audioSourceType = GetAudioSourceType(audioSource);
			// A marker of the other kind is removed so one source never carries both a music and a
			// sound marker.
			if (audioSourceType != null && !(audioSourceType is T)) {
				UnityEngine.Object.Destroy(audioSourceType);
				audioSourceType = null;
			}
			
			if (audioSourceType == null) {
				audioSourceType = audioSource.gameObject.AddComponent<T>() as AudioSourceType;
				audioSourceType.audioSource = audioSource;
			}
			return audioSourceType;
		}

		public static void PlayAudio(AudioSource audioSource, AudioClip audioClip) {
			AudioSourceType audioSourceType = GetAudioSourceType(audioSource);

			// Sources with no marker yet are played as sound.
			if (audioSourceType is AudioSourceMusic) {
				PlayMusic(audioSource, audioClip);
			} else {
				PlaySound(audioSource, audioClip);
			}
		}
	
		public static void PlayMusic(AudioSource audioSource, AudioClip audioClip) {
			SetAudioSourceType<AudioSourceMusic>(audioSource);
			
			bool playMusic = Prefs.GetBool("music", false);
			audioSource.clip = audioClip;
			// Music always plays at half volume.
			audioSource.volume = 0.5f;
			if (playMusic) {
				audioSource.Play();
			}
		}
	
		public static void PlaySound(AudioSource audioSource, AudioClip audioClip) {
			SetAudioSourceType<AudioSourceSound>(audioSource);
			
			bool playSound = Prefs.GetBool("sound", false);
			audioSource.clip = audioClip;
			if (playSound) {
				audioSource.Play();
			}
		}
	
		public static void PlaySoundOneShot(AudioSource audioSource, AudioClip audioClip) {
			SetAudioSourceType<AudioSourceSound>(audioSource);
			
			bool playSound = Prefs.GetBool("sound", false);
			if (playSound) {
				audioSource.PlayOneShot(audioClip);
			}
		}
	
		/// <summary>
		/// True only when the source is marked and its preference is off; unmarked sources count as
		/// not paused.
		/// </summary>
		public static bool IsAudioSourcePaused(AudioSource audioSource) {
			AudioSourceType audioSourceType = GetAudioSourceType(audioSource);
			if (audioSourceType is AudioSourceMusic) {
				return !Prefs.GetBool("music", false);
			}
			
			if (audioSourceType is AudioSourceSound) {
				return !Prefs.GetBool("sound", false);
			}
			
			return false;
		}
	
		public static void SetMusic(bool on) {
			MainController.instance.BroadcastToAllAudioSources("OnMusicSettingChange", on);
		}
	
		public static void SetSound(bool on) {
			MainController.instance.BroadcastToAllAudioSources("OnSoundSettingChange", on);
			
			// NGUITools.soundVolume also controls NGUI's own UI sounds, keeping them in step with
			// the sound setting.
			if (on) {
				NGUITools.soundVolume = 1f;
			} else {
				NGUITools.soundVolume = 0f;
			}
		}
	
		/// <summary>
		/// Only the sound preference is pushed to NGUI here; music is checked each time it is
		/// played.
		/// </summary>
		public static void ApplyAudioSettings() {
			if (Prefs.GetBool("sound", false)) {
				NGUITools.soundVolume = 1f;
			} else {
				NGUITools.soundVolume = 0f;
			}			
		}
	
		public static IEnumerator WaitForAudioSourceEnd(AudioSource audioSource) {
			// Starts at 0 so the first check passes for any sample position.
			int prevTimeSamples = 0;
			while (IsAudioSourceStillPlaying(audioSource, prevTimeSamples)) {
				prevTimeSamples = audioSource.timeSamples;
				yield return null;
			}
		}
	
		/// <summary>
		/// Ends the wait for a null or disabled source. Otherwise keeps waiting while settings
		/// silence it, or while the position has not gone backwards and is short of the clip's end;
		/// a looping clip wrapping from e.g. 44000 back to 100 ends the wait.
		/// </summary>
		private static bool IsAudioSourceStillPlaying(AudioSource audioSource, int prevSampleTime) {
			if (audioSource != null && audioSource.enabled) {
				if (IsAudioSourcePaused(audioSource)) {
					return true;
				}
				if (prevSampleTime <= audioSource.timeSamples && audioSource.timeSamples < audioSource.clip.samples)  {
					return true;
				}
			}
			return false;
		}
	}
}
