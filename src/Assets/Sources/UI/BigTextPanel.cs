/*
 * Shows a label that pops in with an elastic scale tween and hides itself after a given real-time
 * duration; a new ShowText call restarts the timer.
 */
using UnityEngine;
using System.Collections;

public class BigTextPanel : MonoBehaviour
{
	public UILabel label;
	
	private Vector3 defaultScale;
	
	void Awake()
	{
		// Captured before the panel is hidden so CountDown can grow it from zero back to its
		// inspector size.
		defaultScale = gameObject.transform.localScale;
		NGUITools.SetActive(this.gameObject, false);
	}
	
	public void ShowText(string text, float duration)
	{
		NGUITools.SetActive(this.gameObject, true);
		label.text = text;
		
		// Cancels a running countdown so an earlier, shorter timer cannot hide the new text.
		StopAllCoroutines();
		StartCoroutine(CountDown(duration));
	}
	
	IEnumerator CountDown(float duration)
	{
		gameObject.transform.localScale = Vector3.zero;
		iTween.Stop(this.gameObject);
		iTween.ScaleTo(this.gameObject, iTween.Hash(
					"scale", defaultScale,
					"time", 2f,
					"ignoretimescale", true,
					"easetype", iTween.EaseType.easeOutElastic));
		float endTime = Time.realtimeSinceStartup + duration;
		while(Time.realtimeSinceStartup < endTime)
		{
			yield return null;
		}
		
		iTween.Stop(this.gameObject);
		label.text = string.Empty;
		NGUITools.SetActive(this.gameObject, false);
	}
}
