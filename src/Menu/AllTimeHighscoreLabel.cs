/*
 * Shows the local player's all-time high score, rounded down with an "m" suffix, for example
 * 1234.9 as "1234m", set once at start.
 */
using UnityEngine;
using Utils;

public class AllTimeHighscoreLabel : MonoBehaviour {
	public AllTimeHighscoreLabel() {}
	
	private void Start() {
		UILabel label = gameObject.GetComponent<UILabel>();
		label.text = Mathf.FloorToInt(MainController.instance.localPlayer.highScore) + "m";
	}
}
