/*
 * Shows a marker for the next friend whose distance high score lies ahead of the current score,
 * waits until the player passes it, dispatches an overtake event, animates out and moves on.
 * Friends are sorted once from lowest to highest high score, and the current gameUser is where the
 * next search starts. Disabling stops the cycle and clears gameUser, so re-enabling starts again
 * from the lowest-scored friend.
 */
using UnityEngine;
using System.Collections;
using Social;
using System;
using Utils;

public class FriendScoreMarker : MonoBehaviour
{
	public UILabel nameLabel;
	public UILabel scoreLabel;
	public GameObject profileImageGameObject;
	public GameUser gameUser;

	private Material cachedMaterial;
	private Texture2D defaultProfileImage;

	GameUser[] _sortedFriends;

	void Awake()
	{
		// Reading renderer.material gives this object its own material instance, destroyed in
		// OnDestroy; its starting texture becomes the fallback profile image.
		cachedMaterial = profileImageGameObject.renderer.material;
		defaultProfileImage = cachedMaterial.mainTexture as Texture2D;
	}
	
	public GameUser[] sortedFriends{
		
		get{
			// Built on first use and then cached for the life of this component.
			if(_sortedFriends == null){
				_sortedFriends = MainController.instance.localPlayer.localGameUser.friends.ToArray();
				
				Array.Sort(_sortedFriends, (x, y) => 
				    ArrayUtils.ComparerLowToHigh(
					x.GetHighScore(MainController.instance.distanceRunLeaderboardDescription), 
					y.GetHighScore(MainController.instance.distanceRunLeaderboardDescription)));
			}
			
			return _sortedFriends;
		}
		
	}
	
	void OnEnable()
	{
		StartCoroutine(SetNextGameUser());
	}

	void OnDisable()
	{
		StopAllCoroutines();
		gameUser = null;

		if(animation != null){
			animation.Stop();
		}
	}
	
	IEnumerator PassCurrentGameUser()
	{
		if(animation != null){
			animation.Play("out");
			yield return StartCoroutine(WaitForAnimationToFinish());
		}

		StartCoroutine(SetNextGameUser());
	}

	IEnumerator WaitForAnimationToFinish()
	{
		if(animation != null){
			while(animation.isPlaying) yield return null;
		}
	}

	IEnumerator SetNextGameUser()
	{
		while(true){
			
			gameUser = GetNextValidGameUser();
		
			if(gameUser != null){

				nameLabel.text = gameUser.name;
				scoreLabel.text = Mathf.FloorToInt(gameUser.GetHighScore(MainController.instance.distanceRunLeaderboardDescription)) + "m";
				Texture2D profileImage = gameUser.profileImage;

				// Check profile image.
				if(profileImage != null && profileImage.width > 1 && profileImage.height > 1){
					// Used only when the image is wider and taller than one pixel; otherwise the
					// default image from Awake is restored.
					cachedMaterial.mainTexture = profileImage;
				}else{
					cachedMaterial.mainTexture = defaultProfileImage;
				}

				if(animation != null){
					animation.Play("in");
				}

				yield return StartCoroutine(WaitForAnimationToFinish());

				// Polls once per frame until the current score reaches this friend's high score.
				while(MainGame.instance.score < gameUser.GetHighScore(MainController.instance.distanceRunLeaderboardDescription)){
					yield return new WaitForEndOfFrame();
				}
				
				GameEvents.OvertakeFriendScoreEvent.Dispatch(MainController.instance.gameEventDispatcher, gameUser);

				StartCoroutine(PassCurrentGameUser());

			}else{
				
				// We have no candidates so give up on this.
				Utils.GameObjectUtils.SetForceInactive(gameObject, true);
				break;
			}

			// Each pass handles one friend; the next starts through PassCurrentGameUser.
			yield break;
		}
	}
	
	GameUser GetNextValidGameUser()
	{
		int startIndex = 0;
		
		if(gameUser != null){
			startIndex = Array.IndexOf(sortedFriends, gameUser);
		}
		
		int endIndex = sortedFriends.Length;
		
		// Starting at the current friend's index walks upward in score, so the first match is the
		// lowest-scored friend still far enough ahead.
		for(int n = startIndex; n < endIndex; n++){
			
			GameUser candidate = sortedFriends[n];
			
			// Make sure we don't show friends with low leaderboard score.
			float candidateHighScore = candidate.GetHighScore(MainController.instance.distanceRunLeaderboardDescription);
			// Example: at score 300, a friend with 480 is skipped for being under 500, and one
			// with 600 is returned since it is at least 350.
			const float lowestDisplayScore = 500f;

			// If they exceed a minimum high score report them.
			// And only if they are at least 50m in front of us.
			if(candidateHighScore >= lowestDisplayScore && candidateHighScore >= MainGame.instance.score + 50){
				return candidate;
			}
		}
		
		return null;
	}
	
	public bool ShouldBeVisible()
	{
		// Needs the friendmarker preference, off by default, a qualifying friend and no running
		// tutorial.
		return Prefs.GetBool("friendmarker", false) && GetNextValidGameUser() != null && !MainGame.instance.IsInTutorial();
	}
	
	public void UpdateVisibility()
	{
		Utils.GameObjectUtils.SetForceInactive(gameObject, !ShouldBeVisible());
	}

	void OnDestroy()
	{
		GameObject.Destroy(cachedMaterial);
	}
}
