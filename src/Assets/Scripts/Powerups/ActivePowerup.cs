/*
 * Base component for a timed powerup on the player, disabled in Awake until something enables it.
 * Restart sets the Starting state, fetches the player's upgrade linked to the description, fixes
 * the duration and stamps the start time. Update then moves from Starting to Normal on the next
 * frame, and from Normal to Ending once only endingDuration remains. When the full duration has
 * passed it calls Finish, which disables the component. Update skips everything while the game is
 * paused or the player is dead.
 */
using UnityEngine;
using Upgrades;
using Powerups;

public abstract class ActivePowerup : MonoBehaviour {
	public enum State {
		Starting,
		Normal,
		Ending,
	}
	
	public PowerupDescription powerupDescription;
	public PowerupAnimation powerupStartAnimation;
	public MonsterController playerController;
	
	protected Upgrade upgrade;
	protected State state;
	
	protected float startTime;
	private float duration;

	public float endingDuration = 1.0f;		// seconds
	
	public virtual void Awake() {
		enabled = false;
	}
	
	public virtual void Restart() {
		state = State.Starting;
		upgrade = MainController.instance.localPlayer.GetUpgrade(powerupDescription.linkedUpgradeDescription);
		duration = GetDuration();
		
		Reset();
	}
	
	public virtual void Reset() {
		startTime = Time.time;
	}
	
	public virtual void StartEnding() {
		state = State.Ending;
	}
	
	private float GetDuration() {
		// base duration
		float resultDuration = powerupDescription.duration;
		
		// override with upgrade duration, if applicable
		if (upgrade != null) {
			float upgradeDuration = upgrade.GetLatestDuration();
			// A zero upgrade duration means no override. For example, a 6 s description with an
			// upgrade duration of 0 stays at 6 s, while an upgrade duration of 8 gives 8 s.
			if (upgradeDuration != 0) {
				resultDuration = upgradeDuration;
			}
		}
		
		return resultDuration;
	}
	
	protected virtual bool IsTimeToStartEnding() {
		bool isPermanent = powerupDescription.IsPermanent();
		// Permanent powerups never enter Ending here. With duration 6 and endingDuration 1, ending
		// starts at 5 s.
		return (!isPermanent && Time.time - startTime >= duration - endingDuration);
	}
	
	protected virtual bool IsTimeToEnd() {
		return (Time.time - startTime >= duration);
	}
	
	public void Update() {
		if (MainGame.instance.gamePaused) {
			return;
		}

		if (playerController.IsDead()) {
			// ignore if dead
			return;
		}
		
		if (state == State.Starting) {
			UpdateStarting();
		} else if (state == State.Normal) {
			UpdateNormal();
			if (IsTimeToStartEnding()) {
				StartEnding();			// may cause state to transition to ending
			}
		} else if (state == State.Ending) {
			UpdateEnding();
			if (IsTimeToEnd()) {
				Finish();				// may cause state to disable active powerup
			}
		}
	}
	
	protected virtual void UpdateStarting() {
		state = State.Normal;
	}
	
	protected virtual void UpdateNormal() {
	}
	
	protected virtual void UpdateEnding() {
	}
	
	public virtual void Finish() {
		enabled = false;
	}
}
