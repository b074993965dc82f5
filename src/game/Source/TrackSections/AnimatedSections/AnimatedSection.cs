/*
 * After base initialization, attaches a TrackObjectAnimationPlayer to one target object and gives
 * it an animation name and a trigger requirement. Subclasses choose the target, the name and the
 * requirement by overriding virtual methods.
 */
using System;
using UnityEngine;
using Utils;

namespace TrackSections {
	public class AnimatedSection : GameObjectSection {
		Requirements.Requirement _requirement;
		GameObject _animateGameObject;
		
		public AnimatedSection(TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames) {}
		
		public override void initialize(LevelContext levelContext) {
			base.initialize(levelContext);
			TrackObjectAnimationPlayer animationPlayer = animateGameObject.AddComponent<TrackObjectAnimationPlayer>();
			animationPlayer.animationName = GetAnimationName();
			animationPlayer.requirement = requirement;
		}
		
		public AnimatedSectionDescription animatedSectionDescription {
			get { return (AnimatedSectionDescription)trackSectionDescription; }
		}
		
		#region Animate Object

		public Requirements.Requirement requirement {
			get {
				// Computed on first access and then cached; a null result is recomputed on every
				// access.
				if (_requirement == null) {
					_requirement = GetRequirementToAnimate();
				}
				return _requirement;
			}
		}
		
		public GameObject animateGameObject {
			get {
				if (_animateGameObject == null) {
					_animateGameObject = GetGameObjectToAnimate();
				}
				return _animateGameObject;
			}
		}
		
		protected virtual GameObject GetGameObjectToAnimate() {
			GameObject animateGameObject = gameObject;
			// Without a configured child name the whole section object animates; otherwise the
			// named child of its transform does.
			if (animatedSectionDescription.animateObjectName != null) {
				animateGameObject = gameObject.transform.FindChild(animatedSectionDescription.animateObjectName).gameObject;
			}
			return animateGameObject;
		}

		public virtual Requirements.Requirement GetRequirementToAnimate() {
			return null;
		}
		
		public virtual string GetAnimationName() {
			return animatedSectionDescription.animationName;
		}
		#endregion
	}
}
