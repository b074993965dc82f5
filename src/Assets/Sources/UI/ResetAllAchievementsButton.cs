using UnityEngine;

// For debugging.
public class ResetAllAchievementsButton : MonoBehaviour
{
	void Awake()
	{

		// We don't want this for non-testing version.
		Destroy(gameObject);
	}

	/// <summary>
	/// Never reached in this build, because Awake destroys the object before any click.
	/// </summary>
	public void OnClick()
	{
		MainController.instance.achievementManager.ResetAllAchievements();
	}
}
