/*
 * Counts 3, 2, 1 on a label over three real-time seconds, popping each digit in with a scale
 * tween, then unpauses the game and hides itself.
 */
using UnityEngine;
using System.Collections;

public class ResumeCountDown : MonoBehaviour
{
	private UILabel label;
	
	void Awake()
	{
		label = GetComponentInChildren<UILabel>();
		NGUITools.SetActive(gameObject, false);
	}
	
	void OnEnable()
	{
		gameObject.transform.localScale = Vector3.one;
		StartCoroutine(CountDown());
	}
	
	void OnDisable()
	{
		StopAllCoroutines();
		// Also stops the scale tween so none keeps running while hidden.
		iTween.Stop(this.gameObject);
	}
	
	IEnumerator CountDown()
	{
		float endTime = Time.realtimeSinceStartup + 3;
		int prevInt = -1;
		while(Time.realtimeSinceStartup < endTime)
		{
			// Ceiling of the time left: 2.7 s shows 3, 1.2 s shows 2, 0.4 s shows 1; the tween
			// restarts only when the digit changes.
			int currentInt = Mathf.CeilToInt(endTime - Time.realtimeSinceStartup);
			if(currentInt != prevInt){
				label.text = currentInt.ToString();
				
				iTween.Stop(this.gameObject);
				iTween.ScaleFrom(this.gameObject, iTween.Hash(
					"scale", Vector3.one * 4,
					"time", 1f,
					"ignoretimescale", true));
				
				prevInt = currentInt;
			}
			
			yield return null;
		}

		MainGame.instance.gamePaused = false;
		gameObject.active = false;
	}
	
	public void Restart()
	{
		StopAllCoroutines();
		iTween.Stop(this.gameObject);
		gameObject.transform.localScale = Vector3.one;
		
		StartCoroutine(CountDown());
	}
}
