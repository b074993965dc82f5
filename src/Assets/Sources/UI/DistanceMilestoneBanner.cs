/*
 * Plays a banner animation when the run distance crosses a preset distance or the next multiple of
 * distanceInterval, comparing each frame's distance with the previous frame's.
 */
using UnityEngine;

public class DistanceMilestoneBanner : MonoBehaviour
{
	public int[] presetDistances;
	public UILabel distanceLabel;
	public int distanceInterval = 1000;
	
	private float prevDistance;
	private int nextIntervalDistance;
	
	void Start()
	{
		nextIntervalDistance = distanceInterval;	
	}
	
	void Update()
	{
		float currentDistance = MainGame.instance.distance;
		
		int presetDistanceCount = presetDistances.Length;
		for(int n = 0; n < presetDistanceCount; n++)
		{
			CheckAndShowMilestone(presetDistances[n], currentDistance);
		}
		
		if(CheckAndShowMilestone(nextIntervalDistance, currentDistance)){
			nextIntervalDistance += distanceInterval;
		}
		
		prevDistance = currentDistance;
	}
	
	public bool CheckAndShowMilestone(int milestone, float currentDistance)
	{
		// Fires once per crossing: with prevDistance 995 and current 1003, milestone 1000 passes;
		// next frame prevDistance is 1003 and it fails.
		if(milestone > prevDistance && milestone <= currentDistance){
			ShowDistance(milestone);
			return true;
		}
		return false;
	}
	
	public void ShowDistance(int distance)
	{
		// The caller still gets true, so the interval milestone advances during the tutorial.
		if(MainGame.instance.IsInTutorial()){
			return;
		}
		
		distanceLabel.text = distance.ToString() + Localization.instance.Get("m");
		animation.Play();
	}
}
