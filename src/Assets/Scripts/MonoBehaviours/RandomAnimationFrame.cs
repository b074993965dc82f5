/*
 * Starts every animation state at a random time within its length.
 */
using UnityEngine;

public class RandomAnimationFrame : MonoBehaviour {
	private void Start() {
		foreach (AnimationState animationState in animation) {
			animationState.time = Utils.RandomUtils.RangeFloat(0.0f, animationState.length);
		}
	}
}
