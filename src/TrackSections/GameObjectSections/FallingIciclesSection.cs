/*
 * Prepares an icicle section when it is initialized. It finds the icicle children and rolls
 * whether any icicles fall. Icicles that are chosen are armed to animate when the player comes
 * within range, and all the rest are hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utils;
using Requirements;

namespace TrackSections {
	public class FallingIciclesSection : GameObjectSection {
		public FallingIciclesSection(TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames) {
		}
		
		public FallingIciclesSectionDescription fallingIciclesSectionDescription {
			get { return (FallingIciclesSectionDescription)trackSectionDescription; }
		}
		
		public override void initialize(LevelContext levelContext) {
			base.initialize(levelContext);
			List<GameObject> iciclesToShowList = new List<GameObject>();
			iciclesToShowList.AddRange(GameObjectUtils.FindChildrenWithName(gameObject, "icicle", 1));
			// An active less-icicle powerup lowers the chance by its percent: a percentLess of 25
			// gives 0.75.
			float chanceOfIcicle = 1f;
			LessIciclePowerup lessIciclePowerup = levelContext.GetPlayerController().GetActivePowerup<LessIciclePowerup>();
			if (lessIciclePowerup != null) {
				chanceOfIcicle = 1f - 0.01f * lessIciclePowerup.lessIciclePowerupDescription.percentLess;
			}
			// If the roll fails, no icicle is armed and the loop below hides every icicle.
			if (UnityEngine.Random.value <= chanceOfIcicle) {
				for (int i = 0; i < fallingIciclesSectionDescription.iciclesToFall; i++) {
					GameObject icicle = RandomUtils.PickRandomFromArray(iciclesToShowList);
					// Removing each pick keeps the chosen icicles distinct and leaves only the
					// unpicked ones to be hidden.
					iciclesToShowList.Remove(icicle);
					TrackObjectAnimationPlayer animationPlayer = icicle.AddComponent<TrackObjectAnimationPlayer>();
					animationPlayer.animationName = fallingIciclesSectionDescription.animationName;
					animationPlayer.requirement = new DistanceToPlayerRequirement(fallingIciclesSectionDescription.distanceToPlayer, icicle.transform);
					// The real scale is stored on the animation player before being zeroed, so the
					// icicle starts invisible.
					animationPlayer.restoreScale = icicle.transform.localScale;
					icicle.transform.localScale = Vector3.zero;
				}
			}
			foreach (GameObject icicle in iciclesToShowList) {
				icicle.active = false;
			}
		}
	}
}
