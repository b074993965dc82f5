/*
 * Shows the run's score rounded down with an "m" suffix, for example 512.6 as "512m", set once at
 * start.
 */
using UnityEngine;

public class GameOverScoreLabel : MonoBehaviour {
	
	public GameOverScoreLabel() {}
	
	private void Start() {
		UILabel label = gameObject.GetComponent<UILabel>();
		label.text = string.Empty + Mathf.FloorToInt(MainGame.instance.score) + "m";
	}
}
