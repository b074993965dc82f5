/*
 * Chooses and builds the social platform manager from a platform type, mapping each type to a
 * concrete class that is created by reflection.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Social {
	public class SocialManager {
		public enum SocialPlatformType {
			Null,
			GameCenter,
			Fake,
			Facebook
		}
		
		public static Dictionary<SocialPlatformType, System.Type> socialPlaformManagerMap = new Dictionary<SocialPlatformType, System.Type>{
			{SocialPlatformType.Null, typeof(NullSocialPlatformManager)},
			{SocialPlatformType.GameCenter, typeof(GameCenterSocialPlatformManager)},
			{SocialPlatformType.Fake, typeof(FakeSocialPlatformManager)},
		};
		
		public static SocialPlatformType GetDefaultSocialPlatformType() {
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				return SocialPlatformType.GameCenter;
			} else {
				return SocialPlatformType.Null;
			}
		}
		
		/// <summary>
		/// A null type falls back to the default: GameCenter on an iPhone player, Null elsewhere.
		/// Activator needs each mapped class to have a public parameterless constructor.
		/// </summary>
		public static SocialPlatformManager CreateSocialPlatformManager(SocialPlatformType? type) {
			if (!type.HasValue) {
				type = GetDefaultSocialPlatformType();
			}
			System.Type socialPlaformManagerType = socialPlaformManagerMap[type.Value];
			return (SocialPlatformManager)System.Activator.CreateInstance(socialPlaformManagerType);
		}
	}
}
