/*
 * Hides the tutorial UI when any collider enters the trigger. The call is deferred to the end of
 * the frame through a coroutine run on the main game.
 */
using UnityEngine;
using System.Collections;

public class HideTutorialOnTriggerEnter : MonoBehaviour {
	private IEnumerator HideTutorial() {
		yield return new WaitForEndOfFrame();
		MainGame.instance.HideTutorialUI();
	}

	public void OnTriggerEnter(Collider other) {
		MainGame.instance.StartCoroutine(HideTutorial());
	}
}
