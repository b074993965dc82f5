using UnityEngine;

public class HighscoreBanner : MonoBehaviour
{
	void Update()
	{
		float themHighScore = MainController.instance.localPlayer.highScore;
		
		if(themHighScore > 0){

			float currentScore = MainGame.instance.score;

			if(currentScore > themHighScore){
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
