/*
 * Plays the banner animation once, on the first frame the score beats a stored high score above
 * zero; disabling the component stops further checks.
 */
using UnityEngine;

public class HighscoreBanner : MonoBehaviour
{
	void Update()
	{
		float highScore = MainController.instance.localPlayer.highScore;
		
		if(highScore > 0){

			float currentScore = MainGame.instance.score;

			if(currentScore > highScore){
				ShowBanner();
				enabled = false;
			}
		}
	}
	
	public void ShowBanner()
	{
		animation.Play();
	}
}
