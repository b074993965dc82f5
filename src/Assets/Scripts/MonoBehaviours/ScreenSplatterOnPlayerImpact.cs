/*
 * Reacts once per enable to a player hit. It places splatter effects at random screen spots unless
 * the RemoveInk powerup is active, plays a sound and a particle at this object, and dispatches a
 * splatter event. Invincible hits only get the sound and the particle.
 */
using UnityEngine;

public class ScreenSplatterOnPlayerImpact : MonoBehaviour {
	public GameObject screenSplatter;
	public GameObject splatterParticle;
	public AudioClip splatterSound;
	public int screenSplatterCount = 1;

	public bool impacted = false;

	/// <summary>
	/// Re-enabling the object rearms the one-time impact.
	/// </summary>
	private void OnEnable() {
		impacted = false;
	}

	public void OnPlayerHit(ControllerColliderHit collision) {
		if (!impacted) {
			impacted = true;
			if (screenSplatter != null && !MainGame.instance.playerController.HasActivePowerup<RemoveInkPowerup>()) {
				for (int i = 0; i < screenSplatterCount; i++) {
					// Each splatter lands at a random viewport spot between 0.25 and 0.75 on both
					// axes.
					Vector2 viewportPos = new Vector2(Utils.RandomUtils.RangeFloat(0.25f, 0.75f),
													  Utils.RandomUtils.RangeFloat(0.25f, 0.75f));

					GameObject splatterEffect = MainGame.instance.InstantiateEffectGameObject(screenSplatter);
					MainController.instance.MoveToViewport(splatterEffect, viewportPos);
				}
			}

			GenerateSplatterParticle();
			GameEvents.ScreenSplatterEvent.Dispatch(MainController.instance.gameEventDispatcher, collision);
		}
	}

	public void OnInvinciblePlayerHit(ControllerColliderHit collision) {
		if (!impacted) {
			impacted = true;
			GenerateSplatterParticle();
		}
	}

	private void GenerateSplatterParticle() {
		if (splatterSound != null) {
			Utils.AudioUtils.PlaySoundOneShot(audio, splatterSound);
		}

		if (splatterParticle != null) {
			GameObject particleEffect = MainGame.instance.InstantiateEffectGameObject(splatterParticle);
			particleEffect.transform.position = transform.position;
		}
	}
}
