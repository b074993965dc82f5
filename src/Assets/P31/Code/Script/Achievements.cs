/*
 * Runtime achievements that subscribe to game events on an EventDispatcher, turn them into
 * progress, and call the base helpers TryReportProgress or ReportComplete. RegisterListeners calls
 * the base first and then adds handlers. RemoveListeners unsubscribes the same handlers through
 * the inherited gameEventDispatcher field, so it belongs after a matching RegisterListeners.
 * Progress is either cumulative across runs (the stored achievementValue plus this run's amount),
 * absolute, or all-or-nothing. RemoteAchievements hides the service behind a ready flag and a load
 * event, with a Game Center implementation built on Social and a null one that accepts everything.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GameEvents;
using Achievements.Descriptions;

namespace Achievements
{
	using Social = UnityEngine.Social;
	/// <summary>
	/// Counts coins across runs: with a stored value of 120 and 30 coins collected this run, 150 is
	/// reported.
	/// </summary>
	public class CollectFishAchievement : Achievement {
		public CollectFishAchievement(AchievementDescription description,AchievementManager manager):base(description,manager)
		{
		}
		public CollectFishAchievementDescription collectFishAchievementDescription{
			get{return description as CollectFishAchievementDescription;}
		}
		public override void RegisterListeners (EventDispatcher gameEventDispatcher)
		{
			base.RegisterListeners (gameEventDispatcher);
			gameEventDispatcher.AddEventListener<GameOverEvent>(OnGameOver);
		}
		public override void RemoveListeners ()
		{
			base.RemoveListeners ();
			gameEventDispatcher.RemoveEventListener<GameOverEvent>(OnGameOver);
		}
		public void OnGameOver (GameOverEvent gameOverEvent)
		{
			TryReportProgress(achievementValue+gameOverEvent.coinsCollected);
		}
	}

	/// <summary>
	/// Counts screen splatters within one run and adds the count to the stored total at game over.
	/// </summary>
	public class CollideInkOctopusAchievement : Achievement {
		public int accumulatedAmount;
		public CollideInkOctopusAchievement(AchievementDescription description,AchievementManager manager):base(description,manager)
		{
		}
		public CollideInkOctopusAchievementDescription collideInkOctopusAchievementDescription{
			get{return description as CollideInkOctopusAchievementDescription;}
		}
		public override void RegisterListeners (EventDispatcher gameEventDispatcher)
		{
			base.RegisterListeners (gameEventDispatcher);
			gameEventDispatcher.AddEventListener<GameStartEvent>(OnGameStart);
			gameEventDispatcher.AddEventListener<ScreenSplatterEvent>(OnPlayerCollision);
			gameEventDispatcher.AddEventListener<GameOverEvent>(OnGameOver);
			// Zeroing here as well as on GameStartEvent keeps a count from an earlier registration
			// out of the first run.
			accumulatedAmount = 0;
		}
		public override void RemoveListeners ()
		{
			base.RemoveListeners ();
			gameEventDispatcher.RemoveEventListener<GameStartEvent>(OnGameStart);
			gameEventDispatcher.RemoveEventListener<ScreenSplatterEvent>(OnPlayerCollision);
			gameEventDispatcher.RemoveEventListener<GameOverEvent>(OnGameOver);
		}
		public void OnGameStart(GameStartEvent gameStartEvent)
		{
			accumulatedAmount = 0;
		}
		public void OnPlayerCollision (ScreenSplatterEvent screenSplatterEvent)
		{
			accumulatedAmount++;
		}
		public void OnGameOver (GameOverEvent gameOverEvent)
		{
			TryReportProgress(achievementValue + accumulatedAmount);
		}
	}
	
	/// <summary>
	/// Each finished run adds one, so the stored value counts the runs played.
	/// </summary>
	public class CompletedRunAchievement : Achievement {
		public CompletedRunAchievement(AchievementDescription description,AchievementManager manager):base(description,manager)
		{
		}
		public CompletedRunAchievementDescription completedRunAchievementDescription{
			get{return description as CompletedRunAchievementDescription;}
		}
		public override void RegisterListeners (EventDispatcher gameEventDispatcher)
		{
			base.RegisterListeners (gameEventDispatcher);
			gameEventDispatcher.AddEventListener<GameOverEvent>(OnGameOver);
		}
		public override void RemoveListeners ()
		{
			base.RemoveListeners ();
			gameEventDispatcher.RemoveEventListener<GameOverEvent>(OnGameOver);
		}
		public void OnGameOver (GameOverEvent gameOverEvent)
		{
			TryReportProgress(achievementValue+1);
		}
	}
		
	public class FullyUpgradeAchievement : Achievement {
		public FullyUpgradeAchievement(AchievementDescription description,AchievementManager manager):base(description,manager)
		{
		}
		public FullyUpgradeAchievementDescription fullyUpgradeAchievementDescription{
			get{return description as FullyUpgradeAchievementDescription;}
		}
		public override void RegisterListeners (EventDispatcher gameEventDispatcher)
		{
			base.RegisterListeners (gameEventDispatcher);
			gameEventDispatcher.AddEventListener<UpgradePurchaseEvent>(OnUpgradePurchase);
		}
		public override void RemoveListeners ()
		{
			base.RemoveListeners ();
			gameEventDispatcher.RemoveEventListener<UpgradePurchaseEvent>(OnUpgradePurchase);
		}
		public void OnUpgradePurchase (UpgradePurchaseEvent upgradePurchaseEvent)
		{
			Upgrades.Upgrade upgrade = upgradePurchaseEvent.upgrade;
			// Purchases of other upgrades are ignored. The reported value is the upgrade's own
			// progress, not an accumulated sum.
			if(upgrade.upgradeDescription.id == fullyUpgradeAchievementDescription.upgradeDescriptionId){
				TryReportProgress(upgrade.GetUpgradeProgress());
			}
		}
	}
		
	public class GameCenterRemoteAchievements : RemoteAchievements{
		/// <summary>
		/// Game center returns all achievements of a user for us to compare progress in a batch.
		/// </summary>
		IAchievement[] achievements;
		
		public override void LoadAchievements(string userId)
		{
			// Cleared before the request so GetProgress and ReportProgress ignore stale data until
			// the callback arrives.
			ready = false;
			this.userId = userId;
			Social.LoadAchievements(LoadAchievementsCallback);
		}
		
		private void LoadAchievementsCallback(IAchievement[] list){
			achievements = list;
			// Only a null list counts as failure, so an empty array still marks the service ready.
			OnAchievementsLoaded(list != null);
		}
		
		public override void ReportProgress(Achievement achievement)
		{
			// Progress reported before the load finishes is dropped, not queued.
			if(ready){
				DebugUtils.Log("sending percentComplete for achievement "+achievement.description.title + " : " + achievement.percentCompleted);
				// The achievement's own callback receives the service's result.
				Social.ReportProgress(achievement.id,achievement.percentCompleted, achievement.OnReportProgressCompleted);
			}
		}

		private IAchievement FindGameCenterAchievement(string achievementId){
			// Linear search by id over the loaded batch.
			foreach(IAchievement achievement in achievements){
				if(achievement.id == achievementId) return achievement;
			}
			return null;
		}
		
		public override void ResetAllAchievements ()
		{
			// Only logs the outcome. The local achievementValue fields are left as they are.
			GameCenterPlatform.ResetAllAchievements(ResetAllAchievementsCallback);
		}
		
		private void ResetAllAchievementsCallback(bool success){
			DebugUtils.Log("Reset all achievement successfully:" + success);
		}
		
		public override float GetProgress(string achievementId)
		{
			if(ready){
				IAchievement achievement = FindGameCenterAchievement(achievementId);
				if(achievement != null){
					// Game Center stores progress as a double, so it is narrowed to float here.
					return (float)achievement.percentCompleted;
				}
			}
			// Zero covers both the not-ready case and an id missing from the batch.
			return 0;
		}
	}
	
	public class HeightAchievement : Achievement {
		public HeightAchievement(AchievementDescription description,AchievementManager manager):base(description,manager)
		{
		}
		public HeightAchievementDescription heightAchievementDescription{
			get{return description as HeightAchievementDescription;}
		}
		public override void RegisterListeners (EventDispatcher gameEventDispatcher)
		{
			base.RegisterListeners (gameEventDispatcher);
			gameEventDispatcher.AddEventListener<GameOverEvent>(OnGameOver);
		}
		public override void RemoveListeners ()
		{
			base.RemoveListeners ();
			gameEventDispatcher.RemoveEventListener<GameOverEvent>(OnGameOver);
		}
		public void OnGameOver (GameOverEvent gameOverEvent)
		{
			
		}
	}
		
	/// <summary>
	/// Stands in when no achievement service is used: every call is accepted and nothing is sent.
	/// </summary>
	public class NullRemoteAchievements : RemoteAchievements{
		public override void LoadAchievements(string userId)
		{
			// Success is signalled synchronously inside LoadAchievements, so handlers on
			// achievementsLoaded must be attached before this call or they miss it.
			OnAchievementsLoaded(true);
		}
		public override float GetProgress (string achivementId)
		{
			// Always zero, so remote progress never adds to local progress.
			return 0;
		}
		public override void ReportProgress(Achievement achievement)
		{
			DebugUtils.Log("NullRemoteAchievements.ReportProgress() reporting progress of achievement "+achievement.description.title+"(id:"+achievement.id+"). Does nothing");
		}
		public override void ResetAllAchievements ()
		{
			DebugUtils.Log("NullRemoteAchievements.ResetAllAchievements() resetting all achievements. Does nothing");
		}
	}
		
	public class OvertakeFriendScoreAchievement : Achievement {
		public OvertakeFriendScoreAchievement(AchievementDescription description,AchievementManager manager):base(description,manager)
		{
		}
		public override void RegisterListeners (EventDispatcher gameEventDispatcher)
		{
			base.RegisterListeners (gameEventDispatcher);
			gameEventDispatcher.AddEventListener<OvertakeFriendScoreEvent>(OnOvertakeFriendScore);
		}
		public override void RemoveListeners ()
		{
			base.RemoveListeners ();
			gameEventDispatcher.RemoveEventListener<OvertakeFriendScoreEvent>(OnOvertakeFriendScore);
		}
		/// <summary>
		/// Any overtake completes it at once, with no count or threshold.
		/// </summary>
		public void OnOvertakeFriendScore(OvertakeFriendScoreEvent overtakeFriendScoreEvent){
			//Direct report completed
			ReportComplete();
		}
	}
		
	public class PenguinsSavedAchievement : Achievement {
		public PenguinsSavedAchievement(AchievementDescription description,AchievementManager manager):base(description,manager)
		{
		}
		public PenguinsSavedAchievementDescription penguinsSavedAchievementDescription{
			get{return description as PenguinsSavedAchievementDescription;}
		}
		public override void RegisterListeners (EventDispatcher gameEventDispatcher)
		{
			base.RegisterListeners (gameEventDispatcher);
			gameEventDispatcher.AddEventListener<GameOverEvent>(OnGameOver);
		}
		public override void RemoveListeners ()
		{
			base.RemoveListeners ();
			gameEventDispatcher.RemoveEventListener<GameOverEvent>(OnGameOver);
		}
		public void OnGameOver (GameOverEvent gameOverEvent)
		{
			// Cumulative like the fish count: a stored 40 plus 5 saved this run reports 45.
			TryReportProgress(achievementValue+gameOverEvent.penguinsSaved);
		}
	}
		
	public class PickuplessAchievement : Achievement {
		/// <summary>
		/// Distance at the last fish pickup, or at the run start before any pickup.
		/// </summary>
		public float lastPickupDistance;
		/// <summary>
		/// Latches true within a run once a large enough gap is seen, and is reset only by Reset.
		/// </summary>
		public bool completed;
		public PickuplessAchievement(AchievementDescription description,AchievementManager manager):base(description,manager)
		{
		}
		public PickuplessAchievementDescription pickuplessAchievementDescription{
			get{return description as PickuplessAchievementDescription;}
		}
		public override void RegisterListeners (EventDispatcher gameEventDispatcher)
		{
			base.RegisterListeners (gameEventDispatcher);
			gameEventDispatcher.AddEventListener<CollectFishEvent>(OnCollectFish);
			gameEventDispatcher.AddEventListener<GameStartEvent>(OnGameStart);
			gameEventDispatcher.AddEventListener<GameOverEvent>(OnGameOver);
			Reset();
		}
		public override void RemoveListeners ()
		{
			base.RemoveListeners ();
			gameEventDispatcher.RemoveEventListener<GameStartEvent>(OnGameStart);
			gameEventDispatcher.RemoveEventListener<GameOverEvent>(OnGameOver);
			gameEventDispatcher.RemoveEventListener<CollectFishEvent>(OnCollectFish);
		}
		public void OnCollectFish (CollectFishEvent collectFishEvent)
		{
			if(!completed){
				// With a completeValue of 500, a last pickup at 1200 and a new one at 1800, the
				// gap is 600, which is at least 500, so the run counts as completed.
				if((collectFishEvent.distance - lastPickupDistance) >= description.completeValue){
					completed = true;
				}
				// Updated only while not completed, so after completion later pickups no longer
				// move the mark.
				lastPickupDistance = collectFishEvent.distance;
			}
		}
		public void OnGameOver(GameOverEvent gameOverEvent)
		{
			// Also covers the stretch after the final pickup, measured from lastPickupDistance to
			// the run's finalScore.
			if(completed || (gameOverEvent.finalScore - lastPickupDistance) >= description.completeValue)
			{
				ReportComplete();
			}
		}
		public void OnGameStart (GameStartEvent gameStartEvent)
		{
			Reset();
		}
		private void Reset(){
			completed = false;
			// Falls back to 0 when no game is running, for example when listeners are registered
			// outside a run.
			if(MainGame.instance!=null){
				lastPickupDistance = MainGame.instance.distance;
			}else{
				lastPickupDistance = 0;
			}
		}
	}
	
	/// <summary>
	/// The abstract RemoteAchievement class should not care whether it is Game Center or Facebook.
	/// </summary>
	public abstract class RemoteAchievements
	{
		/// <summary>
		/// Set true only by a successful load and cleared when a new load starts.
		/// </summary>
		public bool ready = false;
		public string userId = string.Empty;
		
		/// <summary>
		/// Raised after every load attempt with its success flag, including failures.
		/// </summary>
		public event Action<bool> achievementsLoaded;
		
		protected void OnAchievementsLoaded(bool success){
			// A failed load leaves ready untouched, but the load methods clear it beforehand.
			if(success){
				ready = true;
			}
			if(achievementsLoaded != null){
				achievementsLoaded(success);
			}
		}
		/// <summary>
		/// Gets the progress value of an achievement given a achievementId.
		/// </summary>
		/// <returns>The progress value. If remote achievements either
		/// are not available or have not been loaded yet, zero will be returned.</returns>
		public abstract float GetProgress(string achievementId);
		/// <summary>
		/// Loads the remote achievements from the service
		/// </summary>
		public abstract void LoadAchievements(string userId);
		
		public abstract void ResetAllAchievements();
		
		public abstract void ReportProgress(Achievement achievement);
	}
		
	public class ScoreAchievement : Achievement {
		public ScoreAchievement(AchievementDescription description,AchievementManager manager):base(description,manager)
		{
		}
		public ScoreAchievementDescription scoreAchievementDescription{
			get{return description as ScoreAchievementDescription;}
		}
		
		public override void RegisterListeners (EventDispatcher gameEventDispatcher)
		{
			base.RegisterListeners (gameEventDispatcher);
			gameEventDispatcher.AddEventListener<GameOverEvent>(OnGameOver);
		}
		public override void RemoveListeners ()
		{
			base.RemoveListeners ();
			gameEventDispatcher.RemoveEventListener<GameOverEvent>(OnGameOver);
		}
		public void OnGameOver (GameOverEvent gameOverEvent)
		{
			// Checks a single run's final score against the threshold, with no carry-over between
			// runs.
			if(gameOverEvent.finalScore >= description.completeValue){
				ReportComplete();
			}
		}
	}
	
	public class UnlockPenguinAchievement : Achievement {
		public UnlockPenguinAchievement(AchievementDescription description,AchievementManager manager):base(description,manager)
		{
		}
		public UnlockPenguinAchievementDescription unlockPenguinAchievementDescription{
			get{return description as UnlockPenguinAchievementDescription;}
		}
		public override void RegisterListeners (EventDispatcher gameEventDispatcher)
		{
			base.RegisterListeners (gameEventDispatcher);
			gameEventDispatcher.AddEventListener<UnlockPenguinEvent>(OnUnlockPenguin);
		}
		public override void RemoveListeners ()
		{
			base.RemoveListeners ();
			gameEventDispatcher.RemoveEventListener<UnlockPenguinEvent>(OnUnlockPenguin);
		}
		public void OnUnlockPenguin (UnlockPenguinEvent gameEvent)
		{
			// Reports the current unlocked count for the local player as an absolute value, so it
			// needs the MainController instance and local player to exist.
			TryReportProgress(PenguinDatabase.CountUnlockedLockedPenguins(MainController.instance.localPlayer));
		}
	}
	
	public class UserPowerupAchievement : Achievement {
		public UserPowerupAchievement(AchievementDescription description,AchievementManager manager):base(description,manager)
		{
		}
		public UsePowerupAchievementDescription usePowerupAchievementDescription{
			get{return description as UsePowerupAchievementDescription;}
		}
		public override void RegisterListeners (EventDispatcher gameEventDispatcher)
		{
			base.RegisterListeners (gameEventDispatcher);
			gameEventDispatcher.AddEventListener<UsePowerupEvent>(OnUsePowerup);
		}
		public override void RemoveListeners ()
		{
			base.RemoveListeners ();
			gameEventDispatcher.RemoveEventListener<UsePowerupEvent>(OnUsePowerup);
		}
		public void OnUsePowerup(UsePowerupEvent usePowerupEvent) 
		{
			// An exact id match wins first. The type check runs only when the ids differ.
			if(usePowerupEvent.powerupDescription.id == usePowerupAchievementDescription.powerupDescriptionId){
				ReportComplete();
			}else if(usePowerupAchievementDescription.powerupDescriptionType != null){
				// Type.GetType returns null for a name it cannot resolve, and the null check then
				// skips completion.
				Type type = Type.GetType(usePowerupAchievementDescription.powerupDescriptionType);
				// IsAssignableFrom lets a configured base type match every powerup description
				// derived from it.
				if(type != null && type.IsAssignableFrom(usePowerupEvent.powerupDescription.GetType()))
				{
					ReportComplete();
				}
			}
		}
	}
	
	public class UseRocketBoosterPowerupAchievement : Achievement {
		public UseRocketBoosterPowerupAchievement(AchievementDescription description,AchievementManager manager):base(description,manager)
		{
		}
		public UseRocketBoosterPowerupAchievementDescription useRocketBoosterPowerupAchievementDescription{
			get{return description as UseRocketBoosterPowerupAchievementDescription;}
		}
		public override void RegisterListeners (EventDispatcher gameEventDispatcher)
		{
			base.RegisterListeners (gameEventDispatcher);
			gameEventDispatcher.AddEventListener<UsePowerupEvent>(OnUsePowerup);
		}
		public override void RemoveListeners ()
		{
			base.RemoveListeners ();
			gameEventDispatcher.RemoveEventListener<UsePowerupEvent>(OnUsePowerup);
		}
		public void OnUsePowerup(UsePowerupEvent usePowerupEvent){
			// Subclasses of RocketBoosterPowerupDescription also count.
			if(typeof(Powerups.RocketBoosterPowerupDescription).IsAssignableFrom(usePowerupEvent.powerupDescription.GetType()))
			{
				ReportComplete();
			}
		}
	}
}
