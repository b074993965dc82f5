/*
 * Drives the player penguin each frame. Restart places it at the current track section start,
 * picks its penguin and applies an owned powerup. Update reads keyboard, touch and tilt input,
 * then moves a CharacterController along the track's forward vector, with jumping, sliding,
 * gravity and a speed that grows with distance travelled. The flag ragdollEnabled switches between
 * two modes: while it is false the controller and animations run, and while it is true the child
 * rigidbodies take over and IsDead reports true. Death by impact, explosion or drowning switches
 * to ragdoll and notifies MainGame and the main camera. Powerups are ActivePowerup components on
 * the same object, found through activePowerups.
 */
using UnityEngine;
using System;
using Powerups;

public class MonsterController : MonoBehaviour
{
	// Public variables.
	public float walkSpeed = 15f;
	/// <summary>
	/// walkSpeed is recomputed every frame from the distance travelled and capped at maxWalkSpeed;
	/// walkSpeedIncreaseSpeed is the gain per unit of distance.
	/// </summary>
	public float maxWalkSpeed = 25f;
	public float walkSpeedIncreaseSpeed = 0.005f;
	/// <summary>
	/// Indexed by the jump number within one airtime: with jumpCount 2 the first jump rises 3 units
	/// and the second 1, and jumps beyond the array reuse the last height.
	/// </summary>
	public float[] jumpHeights = new float[]{ 3f, 1f };
	public int jumpCount = 1;
	public float gravity = 25f;
	public float speedSmoothing = 10f;
	public bool slidingEnabled = false;
	public float slidingDuration = 1f;
	/// <summary>
	/// While sliding, the controller height and center height are multiplied by this factor for
	/// slidingDuration seconds.
	/// </summary>
	public float slidingSizeFactor = 0.5f;
	public GameObject collisionSmoke;
	public GameObject doubleJumpEffect;
	public GameObject landEffect;
	public AudioClip jumpAudioClip;
	public AudioClip slideAudioClip;
	public AudioClip powerupAudioClip;
	/// <summary>
	/// invincible picks which hit message OnControllerColliderHit sends to obstacles; inputDisabled
	/// skips ProcessInputs, so the last read input values stay in effect.
	/// </summary>
	public bool invincible = false;
	public bool inputDisabled = false;

	// Cached components.
	public Transform cachedTransform;
	public Animation cachedAnimation;

	// Private components.
	private CharacterController controller;

	// Ground movement.
	private CollisionFlags collisionFlags;
	private float verticalSpeed = 0f;
	private float horizontalSpeed = 0f;
	private float moveSpeed = 0f;
	private Vector3 targetDirection;

	// Number of jumps left.
	private int jumpsLeft;

	// Powerups.
	private PowerupGenerator powerupGenerator;

	// Penguin.
	public PenguinDescription activePenguinDescription = null; 

    // The number of frames during which we haven't touched the ground.
	private int offGroundFrameCount;
	/// <summary>
	/// Frames without ground contact after which the monster counts as airborne; shorter gaps keep
	/// the run animation and skip the landing effect.
	/// </summary>
	private const int offGroundFrameCountTreshold = 12;
	
	// Sliding:
	private float slidingTimer;

	// Is the monster in ragdoll mode?
	private bool ragdollEnabled = true;

	// The user profile.
	private LocalPlayer currentUserProfile = null;

	// Input values.
	private float _inputV = 0f;
	/// <summary>
	/// Stored by ProcessInputs and read through inputV and inputH, so every step of one Update sees
	/// the same values.
	/// </summary>
	private float _inputH = 0f;

	// Backup values needed by Sliding.
	private float defaultCharacterControllerHeight;
	/// <summary>
	/// Captured in Awake before any slide, so StopSliding can restore the unshrunk collider.
	/// </summary>
	private Vector3 defaultCharacterControllerCenter;

	// Reference to the doDefaultWalkSpeed to reset to it whenever needed.
	private float defaultWalkSpeed;

	// Saves the previous vertical input value to check if it has changed from 0.
	private float prevVerticalInput = 0f;
		
	/// <summary>
	/// Records the walk speed and the controller shape before anything changes them;
	/// UpdateWalkSpeed and StopSliding rebuild from these values.
	/// </summary>
	public void Awake() 
	{
		cachedTransform = transform;
		cachedAnimation = animation;
		controller = GetComponent<CharacterController>();

		defaultWalkSpeed = walkSpeed;
		defaultCharacterControllerHeight = controller.height;
		defaultCharacterControllerCenter = controller.center;
	}

	public void Start()
	{
	}
	
	/// <summary>
	/// Order matters: the profile and generator are set before powerups are applied, and
	/// ResetPosition clears non-permanent powerups before the owned one is activated. The start
	/// point lies 2 units ahead of the section start, along its rotation.
	/// </summary>
	public void Restart() 
	{
		// Get the profile of the local player.
		currentUserProfile = MainController.instance.localPlayer;
		
		powerupGenerator = new PowerupGenerator();
		
		DirectionalPoint3 trackSectionStartPoint = MainGame.instance.currentTrackSection.startPoint;
		
		Vector3 startPosition = trackSectionStartPoint.position + trackSectionStartPoint.rotation * Vector3.forward * 2f;
		ResetPosition( startPosition );
		
		// Penguin selector:
		if( currentUserProfile.lastSelectedPenguin != null )
		{
			SetPenguin( currentUserProfile.lastSelectedPenguin );
		}
		else
		{
			// No penguin selected yet: pick a random one.
			SetupRandomPenguin();
		}
		
		// Attend the next round with any powerup users owns:
		ApplyOwnedPowerups();
	}

	/// <summary>
	/// Reactivates the object if needed, leaves ragdoll mode and zeroes vertical and forward speed,
	/// so moveSpeed ramps up again from rest through the Lerp in Update.
	/// </summary>
	public void ResetPosition( Vector3 startPosition )
	{
		if (!gameObject.active )
		{
			gameObject.SetActiveRecursively( true );
		}

		// Start in non-ragdoll mode.
		disableRagdoll();
		
		// Remove all the non-permanent powerups.
		RemoveActivePowerups(false);

		// Orient the monster along the track section start.
		DirectionalPoint3 trackSectionStartPoint = MainGame.instance.currentTrackSection.startPoint;
		cachedTransform.rotation = trackSectionStartPoint.rotation;
		cachedTransform.position = startPosition;
		
		// Reset all the movement values.
		verticalSpeed = 0f;
		moveSpeed = 0f;
		offGroundFrameCount = 0;

		// Reset sliding variables.
		StopSliding();

		// Reset input.
		invincible = false;
 		inputDisabled = false;
	}
	
	/// <summary>
	/// Consumes at most one owned powerup per round: the first profile item whose description is a
	/// PowerupDescription is activated and then removed from the profile.
	/// </summary>
	private void ApplyOwnedPowerups()
	{
		// Find an instance of a basePowerup in the local profile:
		Item.BaseItem item = currentUserProfile.FindItemWithDescriptionType< PowerupDescription >();
		
		// If there's one, then use it:
		if( item != null )
		{
			PowerupDescription powerupDescription = item.description as PowerupDescription;
			
			// Activate the owned powerup at the beginning of the round.
			powerupDescription.CreateActivePowerup(this);
			
			// Once it has been used, we remove the BasePowerup from the profile.
			currentUserProfile.RemoveItem(item);
			
			GameEvents.UsePowerupEvent.Dispatch( MainController.instance.gameEventDispatcher, powerupDescription );		
		}
	}
	
	private void SetupRandomPenguin()
	{
		// Get the Random Penguin Description.
		PenguinDescription penguinDescription = Utils.RandomUtils.PickRandomFromArray<PenguinDescription>( PenguinDatabase.GetAllPenguinDescriptions() );
		
		// Set it up to this game object:
		SetPenguin( penguinDescription );
	}

	/// <summary>
	/// Skips SetupPenguin when the same description is already active, so a restart with an
	/// unchanged selection does not set the model up again.
	/// </summary>
	public void SetPenguin( PenguinDescription penguinDescription )
	{
		if( activePenguinDescription != penguinDescription )
		{
			activePenguinDescription = penguinDescription;
			activePenguinDescription.SetupPenguin( this.gameObject );
		}
	}	
		
	/// <summary>
	/// Nothing moves while ragdollEnabled is true, so before the first ResetPosition and after
	/// death only input is read.
	/// </summary>
	private void Update() 
	{
		if ( MainGame.instance.gamePaused ) 
		{
			return;
		}
		
		// Input.		
		if ( !inputDisabled ) 
		{
			ProcessInputs();
		}

		// Monsters always have ragdoll enabled except when the game starts.
		if (!ragdollEnabled) 
		{		

			// Sliding.
			if (IsSliding()) 
			{
				// The slide ends once its timer runs out; StopSliding then sets the timer to
				// exactly 0, which CanSlide requires.
				slidingTimer -= Time.deltaTime;
				if (slidingTimer <= 0) 
				{
					StopSliding();
				}
			}
			
			// Solve walkSpeed
			UpdateWalkSpeed();
			
			// Ground movement.
			Vector3 forwardDirection = CalculateForwardDirection().normalized;			
			// The monster always faces the track direction; steering only shifts targetDirection
			// further down.
			cachedTransform.forward = forwardDirection;
			
			targetDirection = forwardDirection;
			// An upward slope is dropped from the move direction while a downward slope is kept;
			// climbing comes only from verticalSpeed.
			if (targetDirection.y > 0) targetDirection.y = 0;

			// A jump wins over a slide when both could apply; inputV is the edge-triggered value
			// from GetVerticalInput.
			if (inputV > 0 && CanJump()) 
			{
				ApplyJump();
			}
			else if (slidingEnabled && inputV < 0 && CanSlide()) 
			{
				StartSliding();
			}

			float fromVerticalSpeed = verticalSpeed;
			ApplyGravity();
			float toVerticalSpeed = verticalSpeed;

			// Steering adds up to 0.4 along the local X axis, which is perpendicular to the
			// facing; the sum is not renormalized, so steering adds to the overall speed.
			targetDirection +=  cachedTransform.TransformDirection(new Vector3(0.4f, 0, 0) * inputH);
			
			// Apply movement to the controller.
			float targetSpeed = CalculateTargetSpeed();

			// The Lerp factor scales with frame time: with speedSmoothing 10 and a 0.02 s frame,
			// each frame closes 20% of the gap to the target speed.
			moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed,  speedSmoothing * Time.deltaTime);

			Vector3 movementForce = targetDirection * moveSpeed;
			// Uses the average of the vertical speed before and after gravity: with speed 5,
			// gravity 25 and a 0.02 s frame, the speed drops to 4.5 and the frame moves at 4.75.
			movementForce.y += (fromVerticalSpeed + toVerticalSpeed) / 2f;
			movementForce *= Time.deltaTime;

			// Read before Move, so a landing in this frame can still see how long the monster was
			// airborne.
			bool wasOffGroundLongEnough = IsOffGroundLongEnough();

			collisionFlags = controller.Move(movementForce);

			// Ground contact refills the jumps, so extra jumps are counted per airtime.
			if (IsGrounded())
			{
				// Reset the jump counter.
				jumpsLeft = jumpCount;

				// Reset the off ground frame counter.
				offGroundFrameCount = 0;

				// If we've just landed after being off ground.
				if (wasOffGroundLongEnough) 
				{
					OnLanded();
				}
			}
			else 
			{
				offGroundFrameCount++;
			}

			// Check if drowned.
			if (IsBelowWater())
			{
				OnDrowning();
			}

			// Checked again because OnDrowning above may have switched to ragdoll during this
			// frame.
			if (!ragdollEnabled)
			{
				UpdateAnimations();
			}
		}
	}

	/// <summary>
	/// Called only after a long enough airtime; it spawns the landing effect at the monster's
	/// position.
	/// </summary>
	private void OnLanded() 
	{
		GameObject effect = MainGame.instance.InstantiateEffectGameObject(landEffect);
		effect.transform.position = cachedTransform.position;
	}

	/// <summary>
	/// Example: a default of 15, distance 1000 and gain 0.005 give 20; from distance 2000 on, the
	/// result stays at the cap of 25.
	/// </summary>
	private void UpdateWalkSpeed() 
	{
		walkSpeed = Utils.MathUtils.Min2(defaultWalkSpeed + MainGame.instance.levelContext.distanceTravelled * walkSpeedIncreaseSpeed, maxWalkSpeed);
	}

	/// <summary>
	/// Only enabled components are finished; with includePermanent false, powerups whose
	/// description reports IsPermanent keep running.
	/// </summary>
	private void RemoveActivePowerups( bool includePermanent ) 
	{
		foreach (ActivePowerup activePowerup in activePowerups) 
		{		
			if (activePowerup.enabled) 
			{
				// Finish the powerup if permanent ones are included
				// or if it is not a permanent powerup.
				if( ( includePermanent == true ) || ( activePowerup.powerupDescription.IsPermanent() == false ) )
				{
					activePowerup.Finish();
				}
			}
		}
	}

	/// <summary>
	/// Gives the track's direction at the current position; while airborne the vertical part is
	/// removed, so the facing stays level.
	/// </summary>
	private Vector3 CalculateForwardDirection() 
	{
		Vector3 forwardVector = MainGame.instance.currentTrackSection.GetForwardVectorAtPoint(cachedTransform.position);
		if (!IsGrounded()) 
		{
			forwardVector.y = 0f;
		}
		return forwardVector;
	}

	/// <summary>
	/// A playing spin is left to finish. Otherwise slide, run, jump or falling is chosen. Jump and
	/// falling are used only past the off-ground threshold, and the sign of the controller's
	/// vertical velocity decides between them.
	/// </summary>
	private void UpdateAnimations() 
	{
		if( cachedAnimation.IsPlaying("spin") ) {
			return ;
		}
		
		if ( IsSliding() ) {
			PlayAnimation("slide");
		} 
		else 
		{
			if (!IsOffGroundLongEnough()) 
			{
				PlayAnimation("PenguinRun");
			} 
			else 
			{
				if (controller.velocity.y > 0) 
				{
					PlayAnimation("jump");
				} 
				else 
				{
					PlayAnimation("falling");
				}
			}
		}
	}

	// Only plays a new clip if it isn't already playing.
	// Reset() should be called by the other components whenever they need to restart a clip.
	public void PlayAnimation(string name) 
	{
		if ( !cachedAnimation.IsPlaying(name) ) 
		{
			cachedAnimation.Play(name);
		}
	}
	private float CalculateTargetSpeed()
	{
		return walkSpeed;
	}

	/// <summary>
	/// On the ground and not rising, the speed is reset to one frame of gravity instead of
	/// accumulating. This keeps the controller pressed down, so the Below flag stays set without a
	/// large fall speed building up.
	/// </summary>
	private void ApplyGravity () 
	{
		if (verticalSpeed <= 0 && IsGrounded()) 
		{
			verticalSpeed = -gravity * Time.deltaTime;
		}
		else 
		{
			verticalSpeed -= gravity * Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Sets offGroundFrameCount to the threshold, so the jump animation starts at once and the next
	/// landing spawns its effect. The height is looked up before jumpsLeft is decremented, and the
	/// double-jump smoke appears for every jump except the first of an airtime.
	/// </summary>
	private void ApplyJump () 
	{
		if (IsSliding()) 
		{
			StopSliding();
		}

		offGroundFrameCount = offGroundFrameCountTreshold;
		verticalSpeed = CalculateJumpVerticalSpeed( GetJumpHeight() );

		// Show the smoke effect if it's the second.
		if (jumpsLeft < jumpCount) 
		{
			GameObject effect = MainGame.instance.InstantiateEffectGameObject(doubleJumpEffect);
			effect.transform.position = transform.position;
		}

		jumpsLeft--;

		// Play the sound.
		if (jumpAudioClip != null) 
		{
			Utils.AudioUtils.PlaySoundOneShot(audio, jumpAudioClip);	
		}
		
		SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// jumpNumber counts the jumps already used since the last grounding: with jumpCount 2 it is 0
	/// when jumpsLeft is 2 and 1 when jumpsLeft is 1.
	/// </summary>
	private float GetJumpHeight() 
	{
		int jumpNumber = jumpCount - jumpsLeft;
		if (jumpNumber >= jumpHeights.Length) 
		{
			return jumpHeights[jumpHeights.Length - 1];
		}
		return jumpHeights[jumpNumber];
	}
	
	/// <summary>
	/// Shrinks the collider in place by scaling both the height and the center y: height 2, center
	/// y 1 and factor 0.5 give 1 and 0.5, so the bottom stays at 0.
	/// </summary>
	private void StartSliding() 
	{
		slidingTimer = slidingDuration;
		controller.height *= slidingSizeFactor;
		Vector3 center = controller.center;
		center.y *= slidingSizeFactor;
		controller.center = center;
		if (slideAudioClip != null) 
		{
			Utils.AudioUtils.PlaySoundOneShot(audio, slideAudioClip);		
		}
	}
	
	private void StopSliding() 
	{
		slidingTimer = 0f;
		controller.height = defaultCharacterControllerHeight;
		controller.center = defaultCharacterControllerCenter;
	}
	
	private bool IsSliding() 
	{
		return slidingTimer > 0f;
	}
	
	private bool CanJump() 
	{
		return jumpsLeft > 0;
	}
	
	/// <summary>
	/// Needs the timer to be exactly 0, which holds only before the first slide or after
	/// StopSliding.
	/// </summary>
	private bool CanSlide() 
	{
		return IsGrounded() && slidingTimer == 0f;
	}

	private void ProcessInputs() 
	{
		_inputV = GetVerticalInput();
		_inputH = GetHorizontalInput();
	}

	public bool HasInputLeft() 
	{
		return inputH < 0;
	}

	public bool HasInputRight() 
	{
		return inputH > 0;
	}

	public bool HasInputUp() 
	{
		return inputV > 0;
	}

	public bool HasInputDown() 
	{
		return inputV < 0;
	}

	public float inputV 
	{
		get
		{
			return _inputV;
		}
	}

	public float inputH 
	{
		get
		{
			return _inputH;
		}
	}

	/// <summary>
	/// Keyboard jumps are edge-triggered: the axis value is returned only when the previous value
	/// was 0, so holding up over frames reading 0, 1, 1 returns 0, 1, 0. A tap that is not over the
	/// pause button, or a last touch move with an angle in 20..160 or 200..340 degrees, forces 1.
	/// </summary>
	public float GetVerticalInput() 
	{
		float jumpInput = 0f;
		float currentVerticalInput = Input.GetAxisRaw("Vertical");
		if (prevVerticalInput == 0f) 
		{
			jumpInput = currentVerticalInput;
		}
		prevVerticalInput = currentVerticalInput;

		// If we have touches.
		int touchCount = Input.touchCount;
		for (int i = 0; i < touchCount; i++) 
		{
			if (Utils.InputUtils.IsTouchScreenTapped(i) && IsCurrentTouchPositionValid(i)) 
			{
				jumpInput = 1.0f;
				break;
			}
		}

		float? lastTouchMoveAngle = Utils.InputUtils.GetLastTouchMoveAngle();
		if (lastTouchMoveAngle != null && lastTouchMoveAngle >= 20f && lastTouchMoveAngle <= 160f) 
		{
			jumpInput = 1.0f;
		}
		else if (lastTouchMoveAngle != null && lastTouchMoveAngle >= 200f && lastTouchMoveAngle <= 340f) 
		{
			jumpInput = 1.0f;
		}

		return jumpInput;
	}

	private bool IsCurrentTouchPositionValid(int touchIndex) 
	{
		return !Utils.InputUtils.IsTouchOverGameObject(touchIndex, MainGame.instance.uiCamera, MainGame.instance.pauseButton);
	}

	/// <summary>
	/// Adds the tilt x, passed through SnapToValue with 0.02 and tripled, to the keyboard axis,
	/// then clamps the result to -1..1; for example, axis 1 plus a tilt term of 0.6 gives 1.
	/// </summary>
	public float GetHorizontalInput() 
	{
		float horizontalInput = Input.GetAxisRaw("Horizontal");
		float accelerationInput = Utils.MathUtils.SnapToValue(Utils.InputUtils.GetAcceleration().x, 0.02f) * 3f;

		// Clamp.
		horizontalInput = Utils.MathUtils.Max2(Utils.MathUtils.Min2(horizontalInput + accelerationInput, 1f), -1f);
		return horizontalInput;
	}

	public bool IsGrounded() 
	{
		return (collisionFlags & CollisionFlags.Below) != 0;
	}

	public bool IsOffGroundLongEnough()
	{
		return offGroundFrameCount >= offGroundFrameCountTreshold;
	}

	/// <summary>
	/// Comes from v² = 2gh: height 3 and gravity 25 give sqrt(150), about 12.25 units per second.
	/// </summary>
	private float CalculateJumpVerticalSpeed (float targetJumpHeight) 
	{
		return Mathf.Sqrt(2 * targetJumpHeight * gravity);
	}
	
	/// <summary>
	/// Both camera queries sample the current track section at the monster's position.
	/// </summary>
	public float GetCameraHeight()
	{
		return MainGame.instance.currentTrackSection.GetCameraHeightAtPoint(cachedTransform.position);
	}
	
	public Quaternion GetCameraRotation()
	{
		return MainGame.instance.currentTrackSection.GetCameraRotationAtPoint(cachedTransform.position);
	}
	
	/// <summary>
	/// Adds the fish's coins and reports the pickup together with the distance at which it
	/// happened.
	/// </summary>
	public void OnPickup(FishPickup fishPickup)
	{
		MainGame.instance.coins += fishPickup.coins;
		
		GameEvents.CollectFishEvent.Dispatch( MainController.instance.gameEventDispatcher, fishPickup.gameObject, MainGame.instance.levelContext.distanceTravelled );	
	}

	/// <summary>
	/// A pickup with description id 0 gets a random in-game powerup from the generator. If that
	/// powerup is already active, it is restarted. Otherwise all non-permanent powerups are
	/// finished before the new one starts with its intro animation.
	/// </summary>
	public void OnPowerupPickup(PowerupPickup powerupPickup)
	{
		if (!IsDead()) 
		{
			PowerupDescription powerupDescription;
			if( powerupPickup.powerupDescriptionId != 0 )
			{
				powerupDescription = DescriptionDatabase.FindDescription( powerupPickup.powerupDescriptionId ) as PowerupDescription;
			}
			else
			{
				powerupDescription = powerupGenerator.generateNextIngamePowerupDescription(MainGame.instance.levelContext);
			}
			ActivePowerup activePowerup = GetActivePowerup(powerupDescription);
			if( activePowerup != null )
			{
				activePowerup.Reset();
			}
			else 
			{
				RemoveActivePowerups(false);
				activePowerup = powerupDescription.CreateActivePowerup(this);
				
				// PowerupAnimation.
				PowerupAnimation powerupAnimation = (MainController.instance.InstantiateGameObjectUnderRootScene("Powerup/PowerupAnimation")).GetComponent<PowerupAnimation>();
				powerupAnimation.SetPowerupName(Utils.LocalizationUtils.Get(powerupDescription.name));
				powerupAnimation.SetLogoTexture(powerupDescription.iconName);
				activePowerup.powerupStartAnimation = powerupAnimation;
			}
			
			if (powerupAudioClip != null) 
			{
				Utils.AudioUtils.PlaySoundOneShot(audio, powerupAudioClip);
			}
		
			GameEvents.UsePowerupEvent.Dispatch(MainController.instance.gameEventDispatcher, powerupDescription);		
		}
		
		// The saved-penguin score and event run even when the monster is already dead.
		MainGame.instance.scorePenguinSaved++;
		GameEvents.SavePenguinEvent.Dispatch(MainController.instance.gameEventDispatcher);
	}

	public void SetLayer(int layer) 
    {
        Utils.GameObjectUtils.SetLayerRecursively(cachedTransform, layer);
    }

    /// <summary>
    /// Switches from physics bodies back to the CharacterController: child bodies are stopped and
    /// made kinematic, their colliders are disabled, and the controller is enabled. Does nothing
    /// when ragdoll mode is already off.
    /// </summary>
    private void disableRagdoll() 
    {
        if (ragdollEnabled) 
        {

            SetLayer(MainGame.instance.playerLayer);
            ragdollEnabled = false;

            // Get player rigidbodies in childs.
            Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();
            foreach (Rigidbody body in bodies) 
            {
                if (!body.isKinematic) 
                {
                    body.velocity = Vector3.zero;
                    body.isKinematic = true;
                    body.useGravity = false;
                }
                body.gameObject.collider.enabled = false;
            }

            CharacterController characterController = GetComponent<CharacterController>();
            characterController.enabled = true;
            characterController.Move(Vector3.zero); // I don't know why but HAD to move, otherwise just returns collisionflags = 0.

			cachedAnimation.Play("PenguinRun");
        }
    }
    
    /// <summary>
    /// Each body's velocity is copied from the controller while the controller is still enabled,
    /// and only then is the controller turned off, so the bodies carry on at running speed.
    /// </summary>
    private void enableRagdoll() 
    {
        if (!ragdollEnabled) 
        {

            SetLayer(MainGame.instance.ragdollLayer);
            ragdollEnabled = true;
          	cachedAnimation.Stop();

            // Copy velocity on ragdoll.
            CharacterController characterController = GetComponent<CharacterController>();

            // Get player rigidbodies in childs.
            Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();
            foreach (Rigidbody body in bodies) 
            {
                body.isKinematic = false;
                body.useGravity = true;
                body.gameObject.collider.enabled = true;
                body.velocity = characterController.velocity;
            }

            characterController.enabled = false;
        }
    }

	/// <summary>
	/// Only in ragdoll mode: a hit with a relative speed of at least 2 spawns smoke at the first
	/// contact, if 0.1 s have passed since the smoke pool last lent an effect.
	/// </summary>
	public void OnCollisionEnter(Collision collision) 
	{
        if (ragdollEnabled) 
        {
            if (collision.relativeVelocity.magnitude >= 2f && Time.time - MainGame.instance.GetEffectPool(collisionSmoke).lastBorrowTime >= 0.1) 
            {
                GameObject effect = MainGame.instance.InstantiateEffectGameObject(collisionSmoke);
                effect.transform.position = collision.contacts[0].point;
                effect.transform.particleSystem.Play();
            }
        }
    }

    /// <summary>
    /// The bool passed to the camera's OnDeath is true for impact deaths and false for explosions.
    /// </summary>
    private void OnImpactDeath() 
    {
		OnDying();
		Camera.main.SendMessage("OnDeath", true);
	}

	private void OnExplosionDeath() 
	{
		OnDying();
		Camera.main.SendMessage("OnDeath", false);
	}

	private void OnDrowning() 
	{
		OnDying();
		Camera.main.SendMessage("OnDrowning");
	}

	/// <summary>
	/// Switches to ragdoll first, then tells MainGame which kind of death happened: in the
	/// tutorial, with an extra life (which is finished here), or a plain death. The distance is
	/// logged after SnapToValue with a step of 100.
	/// </summary>
	private void OnDying() 
	{
		enableRagdoll();

		if (MainGame.instance.IsInTutorial()) 
		{
			MainGame.instance.SendMessage("OnDyingInTutorial");
		}
		else 
		{
			ExtraLifePowerup extraLifePowerup = GetActivePowerup<ExtraLifePowerup>();
			if (extraLifePowerup != null) 
		    {
				extraLifePowerup.Finish();
				MainGame.instance.SendMessage("OnDyingWithExtraLife");
			}
			else 
		    {
				MainGame.instance.SendMessage("OnDying");
			}
		}
		
		AnalyticManager.AddEventParam( "Distance", Utils.MathUtils.SnapToValue(MainGame.instance.levelContext.distanceTravelled, 100f).ToString() );
	    AnalyticManager.AddEventParam( "TrackId", MainGame.instance.currentTrackSection.trackSectionDescription.id.ToString() );
	    AnalyticManager.LogEvent( "Die" );
	}

	/// <summary>
	/// Obstacles get a different message while the monster is invincible; a receiver for either
	/// message is optional.
	/// </summary>
	public void OnControllerColliderHit(ControllerColliderHit collision) 
	{
		if (invincible) 
		{
			collision.gameObject.SendMessage("OnInvinciblePlayerHit", collision, SendMessageOptions.DontRequireReceiver);
		}
		else 
		{
			collision.gameObject.SendMessage("OnPlayerHit", collision, SendMessageOptions.DontRequireReceiver);
		}
	}

	public bool IsBelowWater() 
	{
		return cachedTransform.position.y <= MainGame.instance.GetWaterY();
	}

	/// <summary>
	/// Death is the ragdoll mode itself, so the monster also counts as dead before the first
	/// ResetPosition.
	/// </summary>
	public bool IsDead() 
	{
		return ragdollEnabled;
	}
	
	public bool HasActivePowerup<T>() where T : ActivePowerup
	{
		return this.GetActivePowerup<T>() != null;
	}
	
 	/// <summary>
 	/// Returns the first enabled component that is a T or derives from it; HasActivePowerupType
 	/// below matches only the exact runtime type.
 	/// </summary>
 	public T GetActivePowerup<T>() where T : ActivePowerup
	{
		foreach (ActivePowerup activePowerup in activePowerups) 
		{
			if ((activePowerup is T) && activePowerup.enabled) 
			{
				return activePowerup as T;
			}
		}
		return null;
	}
	
	public bool HasActivePowerupType(Type type)
	{
		foreach (ActivePowerup activePowerup in activePowerups) 
		{
			if (activePowerup.GetType().Equals(type) && activePowerup.enabled) 
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Matches by description reference and only among enabled components; OnPowerupPickup uses it
	/// to restart a powerup that is picked up again.
	/// </summary>
	public ActivePowerup GetActivePowerup(PowerupDescription powerupDescription)
	{
		foreach (ActivePowerup activePowerup in activePowerups) 
		{
			if ( (activePowerup.powerupDescription == powerupDescription) && (activePowerup.enabled) ) 
			{
				return activePowerup;
			}
		}
		return null;
	}

	/// <summary>
	/// Queries the components again on each access, so powerups added or removed during a frame
	/// show up at once.
	/// </summary>
	public ActivePowerup[] activePowerups 
	{
		get 
		{
			return GetComponents<ActivePowerup>();
		}
	}
	
	public Vector3 GetVelocity()
	{
		// Return monster velocity, 0 when no velocity.
		return controller.velocity;
	}
	
	/// <summary>
	/// UpdateAnimations leaves a playing spin alone, so the spin runs to its end; the 5 bonus coins
	/// are added immediately.
	/// </summary>
	public void OnPickupMaxPitch()
	{
		
		PlayAnimation("spin");
		
		FishPickupFlycon fishPickupFlycon = MainGame.instance.InstantiateEffectGameObject("PickupPrefabs/spinbonus_flycon").GetComponent<FishPickupFlycon>();	
		fishPickupFlycon.startPosition = transform.position;
		fishPickupFlycon.targetTransform = MainGame.instance.coinIcon.transform;
		fishPickupFlycon.Restart();
		MainGame.instance.coins += 5;
	}
}
