/*
 * Builds the scrollable list of achievement rows, one per achievement held by the achievement
 * manager, each time the panel is shown. Rows are destroyed on disable and rebuilt on the next
 * enable, so the list reflects current progress. After building, the grid is laid out and the
 * scroll position is reset.
 */
using Achievements;
using UnityEngine;
using Utils;

public class AchievementEntryPanel : MonoBehaviour {
	
	public GameObject achievementEntryPrefab;
    public GameObject achievementCompleteEntryPrefab;
    
    private UIGrid achievementEntryGrid;
	private UIDraggablePanel achievementDraggablePanel;
	/// <summary>
	/// Set once the first `Start` has built the list. `OnEnable` runs before `Start` on first
	/// activation, so without this flag the first showing would build the rows twice.
	/// </summary>
	private bool started = false;

	private void Start() {
		achievementEntryGrid = GetComponentInChildren<UIGrid>();
		achievementDraggablePanel = GetComponent<UIDraggablePanel>();
		Refresh();
		started = true;
	}
	
	private void OnEnable() {
		if (started) {
			Refresh();
		}
		AnalyticManager.LogScreen("Achievement Screen");
	}

	private void OnDisable() {
		// Passing true also finds rows on inactive children, so every row is destroyed and the
		// next `Refresh` starts from an empty grid.
		AchievementEntry[] achievementEntries = GetComponentsInChildren<AchievementEntry>(true);
		foreach (AchievementEntry achievementEntry in achievementEntries) {
			Destroy(achievementEntry.gameObject);
		}
	}

	/// <summary>
	/// Creates one row per achievement, in manager order. Completed achievements use the completed
	/// prefab. Each row reads its assigned achievement in its own `Start`, one frame later.
	/// </summary>
	public void Refresh() {
		int achievementIndex = 0;
		foreach (Achievement achievement in MainController.instance.achievementManager.achievements) {
			GameObject entryPrefab = achievementEntryPrefab;
            if (achievement.IsCompleted()) {
                entryPrefab = achievementCompleteEntryPrefab;
            }
            GameObject newEntry = GameObjectUtils.InstantiateGameObject(entryPrefab, achievementEntryGrid.transform);
			// Names each row by its position: "0", "1" and so on.
			newEntry.name = (achievementIndex++).ToString();
			AchievementEntry achievementEntry = newEntry.GetComponent<AchievementEntry>();
			achievementEntry.achievement = achievement;
		}
        
		ResetPosition();
	}

	/// <summary>
	/// Lays out the grid first, so the draggable panel resets against the new content size.
	/// </summary>
	public void ResetPosition() {
		achievementEntryGrid.Reposition();
		achievementDraggablePanel.ResetPosition();
	}
}
