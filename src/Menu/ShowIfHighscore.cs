/*
 * Activates its object only when the run's score meets or beats the stored high score, and then
 * plays the object's attached audio clip if one exists.
 */
using UnityEngine;
using Utils;

public class ShowIfHighscore : MonoBehaviour {
	public ShowIfHighscore() {}

	private void Start() {
		bool isLowerThanHighscore = MainGame.instance.score < MainController.instance.localPlayer.highScore;
		Utils.GameObjectUtils.SetForceInactive(gameObject,  isLowerThanHighscore);
		if ( ! isLowerThanHighscore && audio != null) {
			AudioUtils.PlaySound(audio, audio.clip);
		}
	}
}
