/*
 * Track section with a trunk that spins under the player. While the player is on it, alive,
 * grounded and far enough from the centre line, holding left on the positive side or right on the
 * negative side spins the content at a fixed rate; otherwise the spin eases back to zero.
 * initialize sets a random starting angle and removes one random obstacle group. Update applies
 * the frame's rotation and drives a looping sound whose volume follows the speed, and
 * OnPlayerEnter and OnPlayerExit switch the input response on and off.
 */
using System;
using Utils;
using UnityEngine;
using System.Collections.Generic;

namespace TrackSections
{

	public class TreeTrunkSection : GameObjectSection
	{
		/// <summary>
		/// Degrees per second; Update multiplies it by deltaTime, so rotateSpeed holds degrees for
		/// the current frame.
		/// </summary>
		private const float MAX_ROTATE_SPEED = 60;
		/// <summary>
		/// Rate that LerpAngle uses to bring rotateSpeed back towards zero when no input-driven
		/// speed applies.
		/// </summary>
		private const float ROTATION_STOP_DAMPING = 3.0f;
		
		private AudioSource audio;
		private float rotateSpeed = 0;
		/// <summary>
		/// Flips the sign of the input-driven speed only; TreeTubeSectionDescription sets it.
		/// </summary>
		private bool reverseRotation = false;

		private bool active = false;

		/// <summary>
		/// Child named content; its local z Euler angle is what turns.
		/// </summary>
		private Transform contentTransform;

		public TreeTrunkSection(TrackSectionDescription trackSectionDescription, String[] gameObjectNames, bool reverseRotation) : base(trackSectionDescription, gameObjectNames)
		{
			this.reverseRotation = reverseRotation;
		}

		public override void initialize(LevelContext levelContext)
		{
			base.initialize (levelContext);
			// Needs an AudioSource on the section's game object; looping keeps the sound going for
			// as long as the trunk turns.
			this.audio = this.gameObject.audio;
			this.audio.loop = true;

			this.contentTransform = this.gameObject.transform.FindChild("content");
			// hacky!
			// remove the possibility to have an obstacle here
			List<GameObject> obstacleGroups = Utils.GameObjectUtils.FindChildrenListWithName(this.contentTransform.gameObject, "ObstacleGroup", 0); // -> assume 0 will never have obstacles
			// When any groups are found, one picked at random is destroyed.
			if (obstacleGroups.Count > 0)
			{
				GameObject disableObstacle = Utils.RandomUtils.PickRandomFromArray<GameObject>(obstacleGroups);
				UnityEngine.GameObject.Destroy(disableObstacle);
			}

			// randomize rotation
			RotateTreeTrunk(UnityEngine.Random.Range(0, 360));
		}

		public override void Update ()
		{
			MonsterController playerController = MainGame.instance.playerController;
			float? rotationSpeedToBe = null;
			if (active && !playerController.IsDead() && playerController.IsGrounded()) 
			{
				Transform playerTransform = playerController.cachedTransform;
				Vector3 closestPointOnPath = GetClosestPointOnPathFromPoint(playerTransform.position);

				// Compared with the squared distance, so the player must be about 1.43 units
				// (square root of 2.05) off the centre before input spins the trunk.
				float sqrTolerance = 2.05f;
				float horDistFromMiddleSqr = (playerTransform.position - closestPointOnPath).sqrMagnitude;
				// The sign shows which side of the line the player is on; the line runs from the
				// closest path point along the forward vector.
				float currentSideFromMiddle = Utils.MathUtils.GetSideOfLine(closestPointOnPath, closestPointOnPath + GetForwardVectorAtPoint(playerTransform.position), playerTransform.position);

				if (horDistFromMiddleSqr >= sqrTolerance)
				{
					// if we have input to go opposite to where we are going we should rotate in the oposite way 
					float deltaTime = UnityEngine.Time.deltaTime;
					// the rotation speed
					// max value against user
					if (playerController.HasInputLeft() && currentSideFromMiddle > 0)
					{
						// Example: at 60 fps deltaTime is about 0.0167, giving -1 degree this
						// frame.
						rotationSpeedToBe = -MAX_ROTATE_SPEED * deltaTime;
					}
					else if (playerController.HasInputRight() && currentSideFromMiddle < 0)
					{
						rotationSpeedToBe = MAX_ROTATE_SPEED * deltaTime;
					}
				}
			}
			
			// No qualifying input: LerpAngle moves the speed towards 0 by deltaTime*3 of the gap,
			// so at 60 fps about 95% of it is kept each frame.
			if (!rotationSpeedToBe.HasValue)
			{
				// slow down and stop the rotation
				rotateSpeed = Mathf.LerpAngle(rotateSpeed, 0, UnityEngine.Time.deltaTime * ROTATION_STOP_DAMPING);
			}			
			else
			{
				rotateSpeed = rotationSpeedToBe.Value;
				// Only the input-driven speed is flipped; the decaying speed keeps whatever sign
				// it already had.
				if ( reverseRotation ) rotateSpeed = -rotateSpeed; // hacky!
			}
			
			// do the actual rotation
			RotateTreeTrunk(rotateSpeed);
			
			// change audio
			if (this.audio != null)
			{
				// Below 0.01 degrees per frame the sound stops; above it, volume equals the speed
				// capped at 1, so 0.5 degrees per frame plays at half volume.
				if (Mathf.Abs(rotateSpeed) >= 0.01f)
				{
					if (!this.audio.isPlaying)
                    {
                        Utils.AudioUtils.PlaySound(this.audio, this.audio.clip);
                    }
					
					this.audio.volume = Utils.MathUtils.Min2(Mathf.Abs(rotateSpeed), 1.0f);
				}
				else if (this.audio.isPlaying)
				{
					this.audio.Stop();
				}
			}

		}

		/// <summary>
		/// Adds to the current angle, so callers pass a per-frame amount, not an absolute angle.
		/// </summary>
		private void RotateTreeTrunk(float angle)
		{
			Vector3 tempRotate = this.contentTransform.localEulerAngles;
			tempRotate.z += angle;
			this.contentTransform.localEulerAngles = tempRotate;
		}

		public override void OnPlayerEnter()
        {
			this.active = true;
        }

		/// <summary>
		/// With active cleared, later Update calls take the decay branch, so the trunk slows to a
		/// stop.
		/// </summary>
		public override void OnPlayerExit()
        {
			this.active = false;

			// stop audio
			if (this.audio != null)
			{
				this.audio.Stop();
			}
        }
	}
}
