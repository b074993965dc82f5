/*
 * Runs one play session: a list of linked track sections ahead of the player, distance scoring,
 * and the death, extra life, tutorial and pause flows. Start builds the generators and calls
 * Restart, which rebuilds the track, tutorial state, player and camera. On each unpaused frame,
 * Update ticks every section and, while playing, advances the current one. LateUpdate then passes
 * the player position to the level context, drops sections far behind, appends new ones and copies
 * distance travelled into score. Death goes through OnDying, the extra life popup or the restart
 * coroutines, and finally ShowGameOverMenu, which reports results and saves.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Item;

public class MainGame : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the last MainGame that woke; this class calls through it in ShowGameOverMenu
	/// and RestartWithExtraLife.
	/// </summary>
	public static MainGame instance;

	// Inspector references
	public int playerLayer;
	public int ragdollLayer;
	public int noCollisionLayer;
	public MonsterController playerController;
	public Transform water;
	public GameObject hudPanel;
	public GameObject gameOverPanel;
	public GameObject coinBalancePanel;
	public GameObject resumeCountDownPanel;
	public GameObject settingsPanel;
	public TutorialPanel tutorialPanel;
	public BigTextPanel bigTextPanel;
	public FeedPostMenu penguinUnlockedFeedPostMenu;
	public FriendScoreMarker friendScoreMarker;
	public ExtraLifePopupMenu extraLifePopupMenu;
	
	public GameObject coinIcon;
	public GameObject pauseButton;
	public Camera uiCamera;
	
	/// <summary>
	/// Target horizontal length of track still ahead of the player; CreateMissingTrackSections adds
	/// sections while the visible length is below it.
	/// </summary>
	public int visibleTrackLength = 130;
	/// <summary>
	/// Cap on live sections, checked together with visibleTrackLength, so generation stops at this
	/// count even if the track ahead is shorter.
	/// </summary>
	public int maxSections = 16;
	/// <summary>
	/// Description ids looked up in DescriptionDatabase for the first section of every run and for
	/// the section swapped in after an extra life.
	/// </summary>
	public int startingTrackSectionDescriptionId = 200;
	public int landingTrackSectionDescriptionId = 201;
	public int maxEffectPoolObjects = 5;
	
	public Utils.GameObjectPoolGroup effectPoolGroup;
	
	public event Action<int> coinsUpdated;
	public event Action<float> scoreUpdated;

	public List<TrackSections.TrackSection> activeTrackSections;
	public TrackSections.TrackSection currentTrackSection;

	public FishPickupGenerator fishPickupGenerator;

	public TrackGenerator trackGenerator;

	public LevelContext levelContext;

	/// <summary>
	/// gamePausedTimeScale keeps Time.timeScale from the moment of pausing, so unpausing restores
	/// that value rather than forcing 1.
	/// </summary>
	private bool _gamePaused;
	private float gamePausedTimeScale;
	
	/// <summary>
	/// Non-null only while a tutorial runs: StartTutorial sets it and the last CompleteTutorial
	/// clears it. While it is set, track pruning anchors on it and RestartTutorial returns the
	/// player to it at tutorialRestartPosition.
	/// </summary>
	public TrackSections.TrackSection currentTutorialTrackSection;
	public Vector3 tutorialRestartPosition;

	private int _coins;
	private float _score;
	private int _scorePenguinSaved;
	private float maxHeightAchieved;

	/// <summary>
	/// Set once an extra life restart begins; a later death then goes straight to game over.
	/// </summary>
	private bool extraLifeUsed;
	
	public void Awake ()
	{
		// Create shared static instance for easy access.
		instance = this;
		
		// Built in Awake, before any Start runs, so the pool exists when Restart clears it and
		// when effects are borrowed.
		effectPoolGroup = new Utils.GameObjectPoolGroup(maxEffectPoolObjects);
	}
	
	public void Start ()
	{
		// Replaces any Inspector value with the camera on the UICamera found in this object's
		// children.
		uiCamera = GetComponentInChildren<UICamera>().GetComponent<Camera>();
		
		MainController.instance.AddGameEventListener<GameEvents.UnlockPenguinEvent>(OnPenguinUnlocked);

		NGUITools.SetActive(coinBalancePanel, false);

		trackGenerator = new TrackGenerator();

		fishPickupGenerator = new FishPickupGenerator();

		MainController.instance.SetGlobaAudioListenerFollowTarget(playerController.cachedTransform);

		// Each non-null prefab name of each track section description is requested from
		// GameObjectDatabase once, result unused, before the first Restart generates track.
		foreach (var description in TrackGenerator.trackSectionDescriptions)
		{
			var gameObjectNames = description.GetGameObjectPrefabNames();
			
			if (gameObjectNames != null)
			{
				foreach (var gameObjectName in gameObjectNames)
				{
					if (gameObjectName != null)
					{
						GameObjectDatabase.instance.GetGameObject(gameObjectName);
					}
				}
			}
		}

		Restart();
		
		GameEvents.GameStartEvent.Dispatch(MainController.instance.gameEventDispatcher);
		
		// Log analytics game screen.
		AnalyticManager.LogScreen("Main Game Screen");
	}

	// Resets all variables to defaults and restarts the main game.
	public void Restart ()
	{
		// Setup game variables.
		_coins = 0;
		_score = 0;
		scorePenguinSaved = 0;
		maxHeightAchieved = 0.0f;
	
		// Reset helper classes.
		levelContext = new LevelContext(this, 0.0f);
	
		extraLifeUsed = false;
	
		// Reset post-processing effects.
		var activeCameraBehaviour = cameraBehaviour;
		
		if (activeCameraBehaviour != null)
		{
			activeCameraBehaviour.enabled = false;
		}

		effectPoolGroup.Clear();
		
		fishPickupGenerator.Reset();
	
		// The tutorial runs only while the "tutorial" preference is true (default true) and the
		// player owns no rocket powerup item.
		var rocketInventoryItem = MainController.instance.localPlayer.FindItemWithDescriptionType<Powerups.RocketPowerupDescription>();
		
		// Determine if tutorial should be started.
		var shouldStartTutorial = Prefs.GetBool("tutorial", true) && rocketInventoryItem == null;
		
		// The track must exist before its first entry becomes current, and a current section must
		// be set before StartTutorial reads its start point and path offset.
		ResetTrackSections(shouldStartTutorial);
		
		SetCurrentTrackSection(activeTrackSections[0]);

		if (shouldStartTutorial)
		{
			AnalyticManager.LogEvent("StartTutorial");
			// With empty text and no icon, this only records the tutorial section and restart
			// position; the panel is hidden right after.
			StartTutorial(string.Empty, null);
			HideTutorialUI();
		}
		
		friendScoreMarker.UpdateVisibility();
		
		FadeFromBlack();
		
		playerController.Restart();
		
		levelContext.ResetPlayerPositionOnTrackPath(playerController.cachedTransform.position);
	
		activeCameraBehaviour = cameraBehaviour;
		
		if (activeCameraBehaviour == null)
		{
			SetCameraBehaviour<StartCinematicCam>();
		}
		
		// Disable screen sleep timer.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public void FadeFromBlack ()
	{
		Utils.CameraUtils.FadeCamera(0.5f);
	
	}

	#region Track Section

	private void ResetTrackSections (bool startTutorial)
	{
		DestroyActiveTrackSections();

		activeTrackSections = new List<TrackSections.TrackSection>();
		
		AddNextActiveTrackSection(CreateStartTrackSection());

		if (startTutorial)
		{
			CreateTutorialTrackSections();
		}

		CreateMissingTrackSections();
	}
	
	/// <summary>
	/// For each TutorialDescription, looks up its trackSectionId as a TrackSectionDescription and
	/// appends it to trackGenerator.nextTrackSectionDescriptions; no section is built here.
	/// </summary>
	private void CreateTutorialTrackSections ()
	{
		var tutorials = DescriptionDatabase.FindDescriptions<TutorialDescription>();

		for (var i = 0; i < tutorials.Count; i++)
		{
			var trackDescription = DescriptionDatabase.FindDescription(tutorials[i].trackSectionId) as TrackSections.TrackSectionDescription;
			trackGenerator.nextTrackSectionDescriptions.Add(trackDescription);
		}
	}

	private TrackSections.TrackSection CreateStartTrackSection ()
	{
		var trackDescription = DescriptionDatabase.FindDescription(startingTrackSectionDescriptionId) as TrackSections.TrackSectionDescription;
		return trackGenerator.generateNextTrackSection(trackDescription, levelContext);
	}
	
	private TrackSections.TrackSection CreateLandingTrackSection ()
	{
		var trackDescription = DescriptionDatabase.FindDescription(landingTrackSectionDescriptionId) as TrackSections.TrackSectionDescription;
		return trackGenerator.generateNextTrackSection(trackDescription, levelContext);
	}

	private void DestroyActiveTrackSections ()
	{
		if (activeTrackSections != null)
		{
			foreach (var trackSection in activeTrackSections)
			{
				trackSection.Destroy();
			}

			activeTrackSections = null;
		}
	}
	
	/// <summary>
	/// Walks backward from the section before the tutorial section (if one is set) or the current
	/// one. At the first section whose end point is more than 15 units horizontally from the
	/// player, it returns its index plus one, so that section and all earlier ones are removed.
	/// Example: anchor at index 3, section 2 ends 10 away, section 1 ends 20 away, so it returns 2
	/// and sections 0 and 1 go. Returns 0 if none qualifies or the anchor is not listed (index -1).
	/// </summary>
	private int GetRemoveTrackCount ()
	{
		int index;

		if (currentTutorialTrackSection != null)
		{
			index = activeTrackSections.IndexOf(currentTutorialTrackSection);
		}
		else
		{
			index = activeTrackSections.IndexOf(currentTrackSection);
		}

		for(var i = index - 1; i >= 0; i--)
		{
			var trackSection = activeTrackSections[i];
			var distanceBetweenTrackEndPointAndPlayer = TrackSectionEndPointHorizontalDistanceToPoint(trackSection, playerController.cachedTransform.position);
			
			if (distanceBetweenTrackEndPointAndPlayer > 15)
			{
				return (i + 1);
			}
		}

		return 0;
	}
	
	/// <summary>
	/// Destroys the first count sections, then removes them from the list in one call; a count of 0
	/// or less does nothing.
	/// </summary>
	private void RemoveActiveTracks (int count)
	{
		if (count > 0)
		{
			for (var i = 0; i < count; i++)
			{
				activeTrackSections[i].Destroy();
			}

			activeTrackSections.RemoveRange(0, count);
		}
	}
	
	// Distance from track section end point to point without considering vertical distance.
	private float TrackSectionEndPointHorizontalDistanceToPoint (TrackSections.TrackSection trackSection, Vector3 point)
	{
		var trackSectionEndPoint = trackSection.endPoint.position;
		var diff = trackSectionEndPoint - point;
		diff.y = 0;

		return diff.magnitude;
	}
	
	/// <summary>
	/// Adds the horizontal distance from the player's closest point on the current section to its
	/// end, plus the full horizontal length of each later section. With no current section, it sums
	/// every section.
	/// </summary>
	private float GetVisibleTrackSectionHorizontalLength()
	{
		var totalLength = 0.0f;
		
		if (currentTrackSection != null)
		{
			var index = activeTrackSections.IndexOf(currentTrackSection);
			
			// Don't count section that hasn't been completed with length up to monster.
			var closestPoint = currentTrackSection.GetClosestPointOnPathFromPoint(playerController.cachedTransform.position);
			var diff = currentTrackSection.endPoint.position - closestPoint;
			diff.y = 0;
			totalLength += diff.magnitude;
	
			for(int i = index + 1; i < activeTrackSections.Count; i++)
			{
				totalLength += activeTrackSections[i].GetHorizontalLength();
			}
		}
		else
		{
			for (var i = 0; i < activeTrackSections.Count; i++)
			{
				totalLength += activeTrackSections[i].GetHorizontalLength();
			}
		}
		
		return totalLength;
	}
	
	private void CreateMissingTrackSections ()
	{
		// The counter starts at 1, so each call appends at most one section. Because LateUpdate
		// calls this every playing frame, the track grows by one section per frame until
		// visibleTrackLength or maxSections is reached.
		var loopProtection = 1;
		var currentVisibleTrackLength = GetVisibleTrackSectionHorizontalLength();
		
		while (currentVisibleTrackLength < visibleTrackLength && activeTrackSections.Count < maxSections && loopProtection-- > 0)
		{
			var trackSection = trackGenerator.generateNextTrackSection(levelContext);
			
			AddNextActiveTrackSection(trackSection);

			currentVisibleTrackLength += trackSection.GetHorizontalLength();
		}
	}

	/// <summary>
	/// Links the new section after the last one and gives it a cumulative path offset. Example: if
	/// the last section has an offset of 100 and a path length of 50, the new one gets 150. The
	/// first section keeps its own value; every section is recorded in the level context's history.
	/// </summary>
	private void AddNextActiveTrackSection (TrackSections.TrackSection newTrackSection)
	{
		if (activeTrackSections.Count > 0)
		{
			var lastSection = activeTrackSections[activeTrackSections.Count - 1];
			lastSection.nextTrackSection = newTrackSection;
			newTrackSection.totalPreviousPathLength = lastSection.totalPreviousPathLength + lastSection.GetPathLength();
		}
		
		activeTrackSections.Add(newTrackSection);
		
		levelContext.AddTrackSectionDescriptionToHistory(newTrackSection);
	}
	
	private bool IsTrackSectionBeforeCurrentTrackSection (TrackSections.TrackSection trackSection)
	{
		return activeTrackSections.IndexOf(trackSection) < activeTrackSections.IndexOf(currentTrackSection);
	}

	#endregion

	#region Get Functions
	
	public float GetWaterY ()
	{
		return water.position.y;
	}
	
	#endregion
	#region Effect stuff
	
	public GameObject InstantiateEffectGameObject(string name)
	{
		return effectPoolGroup.BorrowGameObject(name);
	}
	
	public GameObject InstantiateEffectGameObject(GameObject effect)
	{
		return effectPoolGroup.BorrowGameObject(effect);
	}
	
	public GameObjectPool GetEffectPool(GameObject effect)
	{
		return effectPoolGroup.GetPool(effect);
	}

	#endregion

	/// <summary>
	/// SendMessage runs OnGameOver on this object's components immediately. Only after the delay
	/// are results dispatched, added to the player's coins and scores, and saved. One PenguinSaved
	/// event is logged per saved penguin.
	/// </summary>
	private IEnumerator ShowGameOverMenu (float delay)
	{
		// Informs other components that game is over.
		instance.SendMessage("OnGameOver");

		if (delay > 0.0f)
		{
			yield return new WaitForSeconds(delay);
		}
		
		GameEvents.GameOverEvent.Dispatch(MainController.instance.gameEventDispatcher, score, coins, scorePenguinSaved);
		
		MainController.instance.localPlayer.coins += coins;
		MainController.instance.localPlayer.ReportNewScore(score);
		MainController.instance.localPlayer.ReportNewPenguinSavedScore(scorePenguinSaved);

		NGUITools.SetActive(gameOverPanel, true);

		NGUITools.SetActive(coinBalancePanel, true);
		
		NGUITools.SetActive(hudPanel, false);
	
		MainController.instance.SaveGame();

		AnalyticManager.AddEventParam("Coins", coins.ToString());
		AnalyticManager.LogEvent("Gameover");
		
		for (var i = 0; i < scorePenguinSaved; i++)
		{
			AnalyticManager.LogEvent("PenguinSaved");
		}
		
		// Restore screen sleep timer.
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}
	
	public void Update ()
	{
		if (gamePaused)
		{
			return;
		}
		
		// Sections tick on every unpaused frame, even after death; advancing the current section
		// also requires IsGamePlaying.
		for (int i = 0, iMax = activeTrackSections.Count; i < iMax; i++)
		{
			var trackSection = activeTrackSections[i];
			trackSection.Update();
		}

		if (IsGamePlaying())
		{
			UpdateCurrentTrackSection();
		}

	}
	
	public void LateUpdate ()
	{
		if (IsGamePlaying())
		{
			// Runs in LateUpdate so the player has already moved this frame when the level
			// context, pruning and generation read its position.
			levelContext.SetNewPlayerPosition(playerController.cachedTransform.position);
			
			RemoveActiveTracks(GetRemoveTrackCount());
			CreateMissingTrackSections();
			
			score = levelContext.distanceTravelled;
		}
	}

#region Properties

	public float score
	{
		get
		{
			return _score;
		}
		set
		{
			if (_score != value)
			{
				_score = value;

				if (scoreUpdated != null)
				{
					scoreUpdated(_score);
				}
			}
		}
	}
	
	public float distance
	{
		get
		{
			return score;
		}
	}

	public int scorePenguinSaved
	{
		get
		{
			return _scorePenguinSaved;
		}
		set
		{
			if (_scorePenguinSaved != value)
			{
				_scorePenguinSaved = value;
			}
		}
	}
	
	public int coins
	{
		get
		{
			return _coins;
		}
		set
		{
			if (_coins != value)
			{
				_coins = value;

				if (coinsUpdated != null)
				{
					coinsUpdated(_coins);
				}
			}
		}
	}

#endregion

	/// <summary>
	/// The first death shows the extra life popup after 1 s; once an extra life restart has been
	/// used, game over follows after 1 s instead.
	/// </summary>
	public void OnDying ()
	{
		NGUITools.SetActive(bigTextPanel.gameObject, false);

		if (extraLifeUsed)
		{
			StartCoroutine(ShowGameOverMenu(1.0f));
		}
		else
		{
			StartCoroutine(ShowExtraLifePopupMenu());
		}
	}

	private IEnumerator ShowExtraLifePopupMenu ()
	{
		yield return new WaitForSeconds(1.0f);

		extraLifePopupMenu.Activate();
		
		NGUITools.SetActive(hudPanel, false);
		NGUITools.SetActive(coinBalancePanel, true);
	}

	/// <summary>
	/// If the player owns an extra life item, it is consumed and play restarts with no delay;
	/// otherwise the game ends with no delay.
	/// </summary>
	public void OnExtraLifePopupCompleted ()
	{
		var player = MainController.instance.localPlayer;
		var extraLife = player.FindItemWithDescriptionType<Powerups.IngameExtraLifePowerupDescription>();

		if (extraLife == null)
		{
			StartCoroutine(ShowGameOverMenu(0.0f));
		}
		else
		{
			player.RemoveItem(extraLife);
			NGUITools.SetActive(coinBalancePanel, false);
			StartCoroutine(RestartWithExtraLife(0.0f));
		}
	}

	public void OnDyingWithExtraLife ()
	{
		NGUITools.SetActive(bigTextPanel.gameObject, false);

		StartCoroutine(RestartWithExtraLife(1.5f));
	}

	public void OnDyingInTutorial ()
	{
		NGUITools.SetActive(bigTextPanel.gameObject, false);
		
		StartCoroutine(RestartTutorialWithDelay());
	}

	/// <summary>
	/// The flag is set before the wait, so a death during the delay already counts the extra life
	/// as used. The loop waits frame by frame until the animation object is destroyed, since Unity
	/// compares destroyed objects equal to null. The current section is then swapped for a landing
	/// section, the player is placed at its start, and the chase camera is re-enabled and snapped.
	/// </summary>
	public IEnumerator RestartWithExtraLife (float delay)
	{
		extraLifeUsed = true;
			
		if (delay > 0.0f)
		{
			yield return new WaitForSeconds(delay);
		}

		var extraLifeAnimation = MainController.instance.InstantiateGameObjectUnderRootScene("Powerup/ExtraLifeAnimation");
		
		// Wait until extra life animation finishes
		while (extraLifeAnimation != null)
		{
			yield return new WaitForEndOfFrame();
		}
		
		FadeFromBlack();
			
		NGUITools.SetActive(hudPanel, true);
			
		ReplaceCurrentTrackSectionWithLandingTrackSection();
		instance.ResetPlayerPositionMidGameAtCurrentTrack(Vector3.zero);
		var chaseCam = Camera.main.GetComponent<MonsterChaseCamera>();
		chaseCam.enabled = true;
		chaseCam.ResetCameraInstantly();
	}

	public IEnumerator RestartTutorialWithDelay ()
	{
		yield return new WaitForSeconds(1.5f);
		
		RestartTutorial();
	}
	
	/// <summary>
	/// Makes the tutorial section current again and returns the player to the position
	/// StartTutorial recorded; OnPlayerExit and OnPlayerEnter are not called for this switch.
	/// </summary>
	public void RestartTutorial ()
	{
		FadeFromBlack();
		
		currentTrackSection = currentTutorialTrackSection;
		
		ResetPlayerPositionMidGame(tutorialRestartPosition);
		
		var chaseCam = Camera.main.GetComponent<MonsterChaseCamera>();
		chaseCam.enabled = true;
		
		bigTextPanel.ShowText(Utils.LocalizationUtils.Get("TutorialTryAgain"), 2.0f);
	}

	/// <summary>
	/// Moves along the current section's start direction by the score minus the section's path
	/// offset. With distance 530 and totalPreviousPathLength 500, the player goes 30 units forward
	/// from the start point, then the offset is added.
	/// </summary>
	public void ResetPlayerPositionMidGameWithSameDistanceTravelled (Vector3 offset)
	{
		var position = currentTrackSection.startPoint.position;
		position += currentTrackSection.startPoint.rotation * (Vector3.forward * (distance - currentTrackSection.totalPreviousPathLength));
		position += offset;

		ResetPlayerPositionMidGame(position);
	}

	public void ResetPlayerPositionMidGameAtCurrentTrack (Vector3 offset)
	{
		var trackStart = currentTrackSection.startPoint;
		var position = trackStart.position;
		
		ResetPlayerPositionMidGame(position + offset);
	}
	
	/// <summary>
	/// The level context resets from the player's position after ResetPosition, not from the
	/// requested one.
	/// </summary>
	public void ResetPlayerPositionMidGame (Vector3 position)
	{
		playerController.ResetPosition(position);
		
		levelContext.ResetPlayerPositionOnTrackPath(playerController.cachedTransform.position);
	}

	/// <summary>
	/// Removes the current section and all before it, then inserts the replacement at the front,
	/// using the removed section's end point and linked to the first remaining section. Its offset
	/// is derived backwards: if the next offset is 500 and the replacement's path length is 40, it
	/// gets 460. If nothing remains, it stays unlinked.
	/// </summary>
	public void ReplaceCurrentTrackSection (TrackSections.TrackSection replacement)
	{
		var endPoint = currentTrackSection.endPoint;

		// Remove all tracks up to and including the current track
		RemoveActiveTracks(activeTrackSections.IndexOf(currentTrackSection) + 1);

		replacement.SetEndPoint(endPoint);
		
		if (activeTrackSections.Count > 0)
		{
			replacement.nextTrackSection = activeTrackSections[0];
			replacement.totalPreviousPathLength = replacement.nextTrackSection.totalPreviousPathLength - replacement.GetPathLength();
		}
		
		activeTrackSections.Insert(0, replacement);

		SetCurrentTrackSection(replacement);
	}

	public void ReplaceCurrentTrackSectionWithLandingTrackSection ()
	{
		var replacement = CreateLandingTrackSection();
		ReplaceCurrentTrackSection(replacement);
	}

#region Game Pausing

	/// <summary>
	/// Pausing stores Time.timeScale and sets it to 0; unpausing restores the stored value, and the
	/// sleep timeout follows. Assigning true also hides the resume countdown panel, even when the
	/// game is already paused.
	/// </summary>
	public bool gamePaused
	{
		get
		{
			return _gamePaused;
		}
		set
		{
			if (_gamePaused != value)
			{
				_gamePaused = value;

				if (_gamePaused)
				{
					gamePausedTimeScale = Time.timeScale;
					Time.timeScale = 0;
					
					// Restore screen sleep timer.
					Screen.sleepTimeout = SleepTimeout.SystemSetting;
				}
				else
				{
					Time.timeScale = gamePausedTimeScale;
					
					// Disable screen sleep timer.
					Screen.sleepTimeout = SleepTimeout.NeverSleep;
				}
			}

			if (_gamePaused && resumeCountDownPanel.active)
			{
				NGUITools.SetActive(resumeCountDownPanel, false);
			}
		}
	}
	
	/// <summary>
	/// With a living player, this only shows the countdown panel or restarts it if already shown,
	/// and gamePaused stays true here. With a dead player, it unpauses at once.
	/// </summary>
	public void ResumePausedGame ()
	{
		if (gamePaused)
		{
			// If player is not dead, show resume game count.
			if (!playerController.IsDead())
			{
				if (resumeCountDownPanel.active)
				{
					resumeCountDownPanel.GetComponent<ResumeCountDown>().Restart();
				}
				else
				{
					NGUITools.SetActive(resumeCountDownPanel, true);
				}
				
				friendScoreMarker.UpdateVisibility();
			}
			// Else, just unpause game.
			else
			{
				gamePaused = false;
			}
		}
	}
	
#endregion

	/// <summary>
	/// Advances at most one section per frame. Once the player has passed the end, nextTrackSection
	/// must be set, because SetCurrentTrackSection calls OnPlayerEnter on it.
	/// </summary>
	private void UpdateCurrentTrackSection ()
	{
		var trackSectionPassed = currentTrackSection.IsPointPastTrackSection(playerController.cachedTransform.position);
	
		if (trackSectionPassed)
		{
			SetCurrentTrackSection(currentTrackSection.nextTrackSection);
		}
	}

	private void SetCurrentTrackSection (TrackSections.TrackSection newTrackSection)
	{
		if (currentTrackSection != null)
		{
			currentTrackSection.OnPlayerExit();
		}
		
		currentTrackSection = newTrackSection;
		
		currentTrackSection.OnPlayerEnter();
	}

	public void OnDestroy ()
	{
		Time.timeScale = 1;
		
		MainController.instance.RemoveGameEventListener<GameEvents.UnlockPenguinEvent>(OnPenguinUnlocked);
		
		// Restore screen sleep timer.
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}

	public CameraBehaviour cameraBehaviour
	{
		get
		{
			var cameraBehaviours = Camera.main.GetComponents<CameraBehaviour>();

			for (var i = 0; i < cameraBehaviours.Length; i++)
			{
				if (cameraBehaviours[i].enabled)
				{
					return cameraBehaviours[i];
				}
			}

			return null;
		}
	}

	public void SetCameraBehaviour<T> ()
		where T : CameraBehaviour
	{
		var cameraBehaviour = Camera.main.GetComponent<T>();
		cameraBehaviour.enabled = true;
	}

	private bool IsGamePlaying ()
	{
		return !playerController.IsDead() && !gamePaused;
	}

	/// <summary>
	/// Going to the background pauses the game; on return, it resumes through ResumePausedGame only
	/// if the settings panel is not open.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			gamePaused = true;
		}
		else if (!settingsPanel.active)
		{
			ResumePausedGame();
		}
	}

	/// <summary>
	/// Records the current section as the tutorial section, plus a restart point along its start
	/// direction computed as in ResetPlayerPositionMidGameWithSameDistanceTravelled; text is
	/// localized before it is shown.
	/// </summary>
	public void StartTutorial (string text, string iconName)
	{
		currentTutorialTrackSection = currentTrackSection;
		tutorialRestartPosition = currentTutorialTrackSection.startPoint.position;
		tutorialRestartPosition += currentTutorialTrackSection.startPoint.rotation * Vector3.forward * (distance - currentTutorialTrackSection.totalPreviousPathLength);

		tutorialPanel.StartTutorial(Utils.LocalizationUtils.Get(text), iconName);
	}

	/// <summary>
	/// Only the last tutorial clears the tutorial section and stores false in "tutorial", so later
	/// runs skip it and pruning anchors on the current section again.
	/// </summary>
	public void CompleteTutorial (bool lastTutorial)
	{
		if (lastTutorial)
		{
			AnalyticManager.LogEvent("FinishTutorial");
			currentTutorialTrackSection = null;
			Prefs.SetValue("tutorial", false);
			
			tutorialPanel.FinishAll();
			bigTextPanel.ShowText(Utils.LocalizationUtils.Get("TutorialCompleted"), 2.0f);
			
			friendScoreMarker.UpdateVisibility();
		}
		else
		{
			tutorialPanel.FinishCurrent();
			bigTextPanel.ShowText(Utils.LocalizationUtils.Get("TutorialGreatJob"), 2.0f);
		}
	}

	public void HideTutorialUI ()
	{
		NGUITools.SetActive(tutorialPanel.gameObject, false);
	}

	public bool IsInTutorial ()
	{
		return currentTutorialTrackSection != null;
	}

	private void OnPenguinUnlocked (GameEvents.UnlockPenguinEvent unlockPenguinEvent)
	{
		penguinUnlockedFeedPostMenu.Activate();
		penguinUnlockedFeedPostMenu.SetPenguin(unlockPenguinEvent.penguinDescription);
	}
}
