using UnityEngine;
using Utils;

/// <summary>
/// Row of selectable penguins. The camera follows drags along z and settles on the nearest penguin
/// when released.
/// </summary>
public class PlayerSelectionScene : MonoBehaviour {
	public Camera targetCamera;
	public PlayMenu playMenu;
	public FeedPostMenu penguinUnlockedFeedPostMenu;
	
	public float penguinSpacing = 4.0f;
	private GameObject[] penguins;
	private GameObject targetPenguin;
	
	private Vector3 lastDragMousePosition;
	private Vector3 dragSpeed;
	
	private void Start() {
		// Paired with the removal in OnDestroy so the listener doesn't outlive the scene.
		MainController.instance.AddGameEventListener<GameEvents.UnlockPenguinEvent>(OnUnlockPenguin);
		
		// load penguins
		PenguinDescription[] penguinDescriptions = PenguinDatabase.GetAllPenguinDescriptionsInShop();
		GameObject selectedPenguin = null;	
		// If the shop list is empty, penguins[0] below throws.
		penguins = new GameObject[penguinDescriptions.Length];
		for (int i = 0; i < penguinDescriptions.Length; i++) {
			GameObject penguin = MainController.instance.InstantiateGameObjectUnderRootScene("CharacterSelection/selection_penguin");
			SelectionPenguinController penguinController = penguin.GetComponent<SelectionPenguinController>();
			DebugUtils.AssertNotNull(penguinController, "Selection penguin created from prefab must contain SelectionPenguinController component.");
			
			// set the penguin description and rebuild the penguin - careful - only the components built in the Awake() will 
			// persist (i.e. don't add components in the start method)
			PenguinDescription penguinDescription = penguinDescriptions[i];
			penguinController.SetPenguinDescription(penguinDescription);
			
			penguins[i] = penguin;
			
			// play idle
			penguin.animation.Play("idle");
			
			// select the last selected penguin, otherwise the default one
			if (ReferenceEquals(penguinDescription, MainController.instance.localPlayer.lastSelectedPenguin)) {
				selectedPenguin = penguin;
			} else if (selectedPenguin == null && penguinDescription.isDefault) {
				selectedPenguin = penguin;
			}
		}
		GameObjectUtils.PositionInGrid(penguins, Vector3.zero, 0.0f, 0.0f, penguinSpacing);
		
		// fall back to the first penguin
		if (selectedPenguin == null) {
			selectedPenguin = penguins[0];
		}
		
		// set up camera
		Vector3 cameraPosition = targetCamera.transform.position;
		// Starts the camera 5 units short in z so the animated SelectPenguin below pans it onto
		// the penguin.
		cameraPosition.z = selectedPenguin.transform.position.z - 5;
		targetCamera.transform.position = cameraPosition;
		
		SelectPenguin(selectedPenguin, false);
		
		CameraUtils.FadeCamera(0.2f);
		
		// show tapjoy featured app button
		if (ShowTapjoyFeaturedApp.ShouldShow()) {
			gameObject.AddComponent<ShowTapjoyFeaturedApp>();
		}
	}
	
	private void OnUnlockPenguin(GameEvents.UnlockPenguinEvent unlockPenguinEvent) {
		penguinUnlockedFeedPostMenu.Activate();
		penguinUnlockedFeedPostMenu.SetPenguin(unlockPenguinEvent.penguinDescription);
	}
	
	public void SelectPenguin(GameObject newPenguin, bool instant) {
		// Reselecting the current penguin skips animation, sound and saving, but still recentres
		// the camera.
		if (newPenguin != targetPenguin) {
			// play idle animation on previous penguin (if any)
			if (targetPenguin != null) {
				targetPenguin.animation.Play("idle");
			}
			
			// set selected penguin
			targetPenguin = newPenguin;
			
			// play select animation on newly selected penguin and idle animation after
			targetPenguin.animation.Play("select");
			// Queued, so idle starts only after "select" finishes.
			targetPenguin.animation.PlayQueued("idle");
			
			// set shop to display powerups for this penguin
			SelectionPenguinController penguinController = targetPenguin.GetComponent<SelectionPenguinController>();
			PenguinDescription penguinDescription = penguinController.penguinDescription;
			// Saved so Start picks this penguin again next time.
			MainController.instance.localPlayer.lastSelectedPenguin = penguinDescription;
			playMenu.SetSelectedPenguinDescription(penguinDescription);
			
			penguinController.PlaySound();
		}
		
		FocusCameraOnPenguin(targetPenguin, instant);
	}

	
	private PenguinDescription GetSelectedPenguinDescription() {
		SelectionPenguinController penguinController = targetPenguin.GetComponent<SelectionPenguinController>();
		return penguinController.penguinDescription;
	}
	
	private void FocusCameraOnPenguin(GameObject penguin, bool instant) {
		Vector3 cameraPosition = targetCamera.transform.position;
		// Only z follows the penguin; the camera keeps its x and y.
		cameraPosition.z = penguin.transform.position.z;
		FocusCameraOnPosition(cameraPosition, instant);
	}
	
	private void FocusCameraOnPosition(Vector3 targetPosition, bool instant) {
		if (instant) {
			targetCamera.transform.position = targetPosition;
		} else {
			// if user is swiping through penguins, start panning in the new direction
			iTween.Stop(targetCamera.gameObject);
			// Pan takes one second; there is no easing override.
			iTween.MoveTo(targetCamera.gameObject, iTween.Hash("x", targetPosition.x, "y", targetPosition.y, "z", targetPosition.z, "time", 1));	
		}
	}
	
	public GameObject GetClosestPenguin(Vector3 point) {
		// Squared distances avoid a square root. On a tie the earlier penguin in the array wins.
		GameObject closestPenguin = penguins[0];
		float closestSqrMagnitude = (closestPenguin.transform.position - point).sqrMagnitude;
		for (int i = 1; i < penguins.Length; i++) {
			float penguinSqrMagnitude = (penguins[i].transform.position - point).sqrMagnitude;
			if (penguinSqrMagnitude < closestSqrMagnitude) {
				closestPenguin = penguins[i];
				closestSqrMagnitude = penguinSqrMagnitude;
			}
		}
		
		return closestPenguin;
	}

	public void OnDrag() {
		// dragSpeed is the screen-pixel delta since the last call. It is zeroed when the pointer
		// hasn't moved, so a pause before release counts as no fling.
		if (lastDragMousePosition != Input.mousePosition) {
			Vector3 currentDragMousePosition = Input.mousePosition;
			Vector3 cameraPosition = targetCamera.transform.position;
			
			// move camera in the same direction as penguin movement
			cameraPosition.z += GetMousePositionInWorld(lastDragMousePosition).z - GetMousePositionInWorld(currentDragMousePosition).z;
			targetCamera.transform.position = cameraPosition;
			dragSpeed = currentDragMousePosition - lastDragMousePosition;
			
			lastDragMousePosition = currentDragMousePosition;	
		} else {
			dragSpeed = Vector3.zero;
		}
	}
	
	public void OnPress(bool isDown) {
		if (isDown) {
			// stop current tween transform
			iTween.Stop(targetCamera.gameObject);
			lastDragMousePosition = Input.mousePosition;
			dragSpeed = Vector3.zero;
		} else {
			// get closest penguin based on the dragging speed
			Vector3 cameraPosition = targetCamera.transform.position;
			// A fling of 10 pixels or more per drag call shifts the probe half a spacing (2 units
			// at spacing 4). That makes the next penguin that way the closest.
			if (dragSpeed.x >= 10) {
				cameraPosition.z += penguinSpacing/2;
			} else if (dragSpeed.x <= -10) {
				cameraPosition.z -= penguinSpacing/2;
			}
			
			// With no fling, the penguin nearest to where the drag left the camera is chosen.
			SelectPenguin(GetClosestPenguin(cameraPosition), false);
		}
	}
	
	// can be used on position because z value is all the same
	private Vector3 GetMousePositionInWorld(Vector3 mousePosition) {
		// Depth is the distance to the nearest point of this object's collider, so
		// ScreenToWorldPoint lands on that plane. This object needs a collider.
		mousePosition.z = (collider.ClosestPointOnBounds(targetCamera.transform.position) - targetCamera.transform.position).magnitude;
		return targetCamera.ScreenToWorldPoint(mousePosition);
	}
	
	private void OnApplicationPause(bool pause) {
		if (!pause) {
			// Runs on resume, not on pause.
			MainController.instance.TryShowingDailyReward();
		}
	}
	
	#region Cleanup
	
	private void OnDestroy() {
		MainController.instance.RemoveGameEventListener<GameEvents.UnlockPenguinEvent>(OnUnlockPenguin);
	}
	
	#endregion
}
