/*
 * Deactivates its object when the run's score meets or beats the stored high score. A tie counts
 * as a high score.
 */
using UnityEngine;

public class HideIfHighscore : MonoBehaviour {
	public HideIfHighscore() {}
	
	private void Start() {
		Utils.GameObjectUtils.SetForceInactive(gameObject, MainGame.instance.score >= MainController.instance.localPlayer.highScore);
	}
}
