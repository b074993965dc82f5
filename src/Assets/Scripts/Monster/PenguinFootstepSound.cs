/*
 * Plays a random step clip at a random pitch between pitchRangeLow and pitchRangeUp, on an
 * AudioSource that Start adds, and spawns the walking trail particles at the character's position.
 */
using UnityEngine;

public class PenguinFootstepSound : MonoBehaviour 
{
	public GameObject walkingTrail;
	public AudioClip[] stepAudioClips;
	public float pitchRangeUp = 1.5f;
	public float pitchRangeLow = 0.5f;

	private AudioSource stepAudioSource;
	private Transform cachedTransform;

	public void Start() 
	{
		stepAudioSource = gameObject.AddComponent<AudioSource>();
		cachedTransform = transform;
	}

	/// <summary>
	/// Start must have run first, because it creates the audio source used here.
	/// </summary>
	public void PlayFootstepSound() 
	{
		// Pick a random step sound.
		AudioClip clip = Utils.RandomUtils.PickRandomFromArray<AudioClip>(stepAudioClips);
		stepAudioSource.pitch = Utils.RandomUtils.RangeFloat(pitchRangeLow, pitchRangeUp);
		Utils.AudioUtils.PlaySound(stepAudioSource, clip);

		GameObject effect = MainGame.instance.InstantiateEffectGameObject(walkingTrail);
		Transform effectTransform = effect.transform;
		effectTransform.position = cachedTransform.position;
		effectTransform.particleSystem.Play();
	}

}
