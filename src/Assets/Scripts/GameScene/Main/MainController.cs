using System.Collections.Generic;
using UnityEngine;
using Achievements;
using GameEvents;
using Utils;

public class MainController : MonoBehaviour
{
	public static MainController instance;

	// Inspector references
	public string gameVersion;
	public string iTuneAppId;
	public string[] facebookPermissoins;
	public string androidAppPublicKey;
	public string localyticsAppKey;
	public string chartboostAppId;
	public string chartboostAppSignature;
	public string tapjoyAppId;
	public string tapjoySecretKey;
	public int distanceRunLeaderboardId;
	public int penguinsSavedLeaderboardId;

	public float defaultFixedDeltaTime;
	public EventDispatcher gameEventDispatcher;
	public LocalPlayer localPlayer;
	public BasePlatform platform;
	public PurchaseManager purchaseManager;
	public Social.SocialPlatformManager socialPlatformManager;
	public AchievementManager achievementManager;
	public LeaderboardDescription distanceRunLeaderboardDescription;
	public LeaderboardDescription penguinsSavedLeaderboardDescription;
	public AudioListener globalAudioListener;
	public GameObject rootScene;

	private DataStorage dataStorage;
	private Transform globalAudioListenerFollowTarget;

	public void Awake()
	{
		instance = this;
		defaultFixedDeltaTime = Time.fixedDeltaTime;
		gameEventDispatcher = new EventDispatcher();
		GameObjectDatabase.instance = new GameObjectDatabase();
		globalAudioListener = new GameObject("GlobalAudioListener").AddComponent<AudioListener>();
		globalAudioListener.transform.parent = transform;

		dataStorage = new DataStorage();
		Prefs.Load(dataStorage);

		DescriptionDatabase.LoadDescriptions();
		PenguinDatabase.RegisterPenguins();
		PowerupGenerator.RegisterDescriptions();
		Upgrades.UpgradeDatabase.RegisterDescriptions();

		List<LocalizationDescription> localizations = DescriptionDatabase.FindDescriptions<LocalizationDescription>();
		foreach (LocalizationDescription localization in localizations)
		{
			Localization.instance.Set(localization.language, localization.strings);
		}
		Localization.instance.currentLanguage = Prefs.GetString("language", localizations[0].language);

		socialPlatformManager = Social.SocialManager.CreateSocialPlatformManager(null);
		BinarySaveUtils.ReadGameSave(dataStorage, out localPlayer);

		platform = BasePlatform.CreatePlatform();
		platform.DeleteDirectory(Application.persistentDataPath + "/temp", true);

		purchaseManager = PurchaseManager.CreatePurchaseManager();
		purchaseManager.Initialize(androidAppPublicKey);

		distanceRunLeaderboardDescription = DescriptionDatabase.FindDescription(distanceRunLeaderboardId) as LeaderboardDescription;
		penguinsSavedLeaderboardDescription = DescriptionDatabase.FindDescription(penguinsSavedLeaderboardId) as LeaderboardDescription;
		socialPlatformManager.leaderboards.AddRange(DescriptionDatabase.FindDescriptions<LeaderboardDescription>());
		socialPlatformManager.Authenticate();

		achievementManager = localPlayer.achievementManager;
		achievementManager.RegisterAchievementListeners(gameEventDispatcher);
		achievementManager.SetRemoteAchievements(socialPlatformManager.remoteAchievements);

		AnalyticManager.analytic = new LocalyticAnalytic();
		AnalyticManager.analytic.StartSession(localyticsAppKey);

		Chartboost.Init(chartboostAppId, chartboostAppSignature);
		Tapjoy.Init(tapjoyAppId, tapjoySecretKey, false);

		Prefs.SetValue("GameLaunchCount", Prefs.GetInt("GameLaunchCount") + 1);

		Prefs.SetValue("music", Prefs.GetBool("music", true));
		Prefs.SetValue("sound", Prefs.GetBool("sound", true));
		AudioUtils.ApplyAudioSettings();
	}

	public void Start()
	{
		if (!TryShowingDailyReward())
		{
			SetRootScene("Scenes/MainMenuScene");
		}
	}

	public void LateUpdate()
	{
		if (globalAudioListenerFollowTarget != null)
		{
			globalAudioListener.transform.position = globalAudioListenerFollowTarget.position;
		}
	}

	public bool TryShowingDailyReward()
	{
		localPlayer.dailyReward.Update();
		if (localPlayer.dailyReward.claimed)
		{
			return false;
		}
		SetRootScene("Scenes/DailyRewardScene");
		return true;
	}

	#region Root scene

	public void SetRootScene(string name)
	{
		if (rootScene != null)
		{
			Destroy(rootScene);
		}
		rootScene = GameObjectDatabase.instance.InstantiateGameObject(name);
	}

	public GameObject InstantiateGameObjectUnderRootScene(string name)
	{
		return GameObjectDatabase.instance.InstantiateGameObject(name, rootScene.transform);
	}

	public void AttachToRootScene(Transform child)
	{
		child.parent = rootScene.transform;
	}

	public void MoveToViewport(GameObject gameObject, Vector2 viewportPosition)
	{
		Camera camera = NGUITools.FindCameraForLayer(gameObject.layer);
		Vector3 position = camera.WorldToViewportPoint(gameObject.transform.position);
		position.x = viewportPosition.x;
		position.y = viewportPosition.y;
		gameObject.transform.position = camera.ViewportToWorldPoint(position);
	}

	#endregion

	#region Game events

	public void AddGameEventListener<T>(GameEventCallbackDelegate<T> callback) where T : GameEvent
	{
		gameEventDispatcher.AddEventListener<T>(callback);
	}

	public void RemoveGameEventListener<T>(GameEventCallbackDelegate<T> callback) where T : GameEvent
	{
		gameEventDispatcher.RemoveEventListener<T>(callback);
	}

	#endregion

	#region Global audio

	public AudioSource CreateGlobalAudioSource()
	{
		return globalAudioListener.gameObject.AddComponent<AudioSource>();
	}

	public AudioSource FindGlobalAudioSource(string clipName)
	{
		foreach (AudioSource audioSource in globalAudioListener.GetComponents<AudioSource>())
		{
			if (audioSource.clip != null && audioSource.clip.name == clipName)
			{
				return audioSource;
			}
		}
		return null;
	}

	public AudioSource PlayGlobalMusic(AudioClip audioClip)
	{
		AudioSource audioSource = CreateGlobalAudioSource();
		AudioUtils.PlayMusic(audioSource, audioClip);
		return audioSource;
	}

	public void BroadcastToAllAudioSources(string methodName, object value)
	{
		HashSet<GameObject> receivers = new HashSet<GameObject>();
		foreach (AudioSource audioSource in FindObjectsOfType<AudioSource>())
		{
			if (receivers.Add(audioSource.gameObject))
			{
				audioSource.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public void SetGlobaAudioListenerFollowTarget(Transform target)
	{
		globalAudioListenerFollowTarget = target;
	}

	#endregion

	#region Saving

	public void SaveGame()
	{
		BinarySaveUtils.WriteGameSave(dataStorage, localPlayer);
		Prefs.Flush(dataStorage);
	}

	private void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			SaveGame();
		}
	}

	private void OnApplicationQuit()
	{
		SaveGame();
		AnalyticManager.analytic.EndSession();
	}

	#endregion
}
