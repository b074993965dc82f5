/*
 * Holds an animation stopped until its requirement is met against the main game's level context,
 * which is checked every frame. It then plays the animation once, optionally restores the scale,
 * and removes itself.
 */
using UnityEngine;

public class TrackObjectAnimationPlayer : MonoBehaviour {
	public Requirements.Requirement requirement;

	public string animationName;
	public Vector3 restoreScale = Vector3.zero;

	private void Start() {
		gameObject.animation.Stop(animationName);
	}

	public void PlayAnimationIfRequirementSatisfied(LevelContext levelContext) {
		if (requirement == null || requirement.IsSatisfied(levelContext)) {
			// A zero vector means no scale is restored.
			if (restoreScale != Vector3.zero) {
				gameObject.transform.localScale = restoreScale;
			}

			Animation animation = gameObject.animation;
			animation.Play(animationName);

			Destroy(this);
		}
	}

	private void Update() {
		PlayAnimationIfRequirementSatisfied(MainGame.instance.levelContext);
	}
}
