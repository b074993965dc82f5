/*
 * Holds achievement definitions read from XML. The base class fills the fields shared by every
 * achievement, and a subclass reads any extra fields after calling the base. CreateAchievement is
 * a factory that builds the runtime Achievement paired with each description type and binds it to
 * the given AchievementManager. AreRequirementsSatisfied lets a description declare whether its
 * achievement can apply on this setup.
 */
using System.Xml;

namespace Achievements.Descriptions{
	/// <summary>
	/// Each concrete subclass maps one-to-one onto an Achievement class in the Achievements
	/// namespace.
	/// </summary>
	public abstract class AchievementDescription : Description {
		public AchievementDescription()
		{
		}
		public string title;
		public string achievedDescription;
		public string unachievedDescription;
		/// <summary>
		/// Defaults to false when the child element is absent.
		/// </summary>
		public bool hidden;
		public int points;
		public string iconName;
		public string iconNameIncompleted;
		/// <summary>
		/// Threshold used by the threshold-style achievements, for example the minimum final score
		/// for ScoreAchievement or the minimum gap between fish pickups for PickuplessAchievement.
		/// </summary>
		public int completeValue;

		public override void InitializeFromXml (XmlElement element)
		{
			// The base parse must run first so the shared Description fields are filled before
			// these ones.
			base.InitializeFromXml (element);
			// Texts and flags come from child elements, while the icon names and completeValue
			// below are attributes of the element itself, so they must be written in different
			// places in the XML.
			title = ParseStringFromChildXmlElement(element,"title",null);
			achievedDescription = ParseStringFromChildXmlElement(element,"achievedDescription",null);
			unachievedDescription = ParseStringFromChildXmlElement(element,"unachievedDescription",null);
			hidden = ParseBoolFromChildXmlElement(element,"hidden",false);
			points = ParseIntFromChildXmlElement(element,"points",0);
			iconName = ParseStringXmlAttribute(element,"iconName",null);
			iconNameIncompleted = ParseStringXmlAttribute(element,"iconNameIncompleted",null);
			// Falls back to 1, so an achievement with no completeValue attribute needs a single
			// unit to finish.
			completeValue = ParseIntXmlAttribute(element,"completeValue",1);
		}

		/// <summary>
		/// Achievements are available by default, and subclasses override this to add conditions.
		/// </summary>
		public virtual bool AreRequirementsSatisfied(){
			return true;
		}

		public abstract Achievement CreateAchievement(AchievementManager achievementManager);
	}

	public class AccumulatedScoreAchievementDescription : AchievementDescription
	{
		public AccumulatedScoreAchievementDescription()
		{
		}
		public override Achievement CreateAchievement (AchievementManager achievementManager)
		{
			return new AccumulatedScoreAchievement(this,achievementManager);
		}
	}

	public class CollectFishAchievementDescription : AchievementDescription
	{
		public CollectFishAchievementDescription()
		{
		}
		public override Achievement CreateAchievement (AchievementManager achievementManager)
		{
			return new CollectFishAchievement(this,achievementManager);
		}
	}

	public class CollideInkOctopusAchievementDescription : AchievementDescription
	{
		public CollideInkOctopusAchievementDescription()
		{
		}
		public override Achievement CreateAchievement (AchievementManager achievementManager)
		{
			return new CollideInkOctopusAchievement(this,achievementManager);
		}
	}

	public class CompletedRunAchievementDescription : AchievementDescription
	{
		public CompletedRunAchievementDescription()
		{
		}
		
		public override Achievement CreateAchievement (AchievementManager achievementManager)
		{
			return new CompletedRunAchievement(this,achievementManager);
		}
	}

	/// <summary>
	/// Fully upgrade achievement. When user has fully upgraded a given upgrade.
	/// </summary>
	public class FullyUpgradeAchievementDescription : AchievementDescription {
		/// <summary>
		/// Compared with upgrade.upgradeDescription.id in FullyUpgradeAchievement, and 0 when the
		/// element is absent.
		/// </summary>
		public int upgradeDescriptionId;

		public FullyUpgradeAchievementDescription()
		{
		}

		public override void InitializeFromXml (XmlElement element)
		{
			base.InitializeFromXml (element);
			// Runs after the base parse, so the shared fields are already set.
			upgradeDescriptionId = ParseIntFromChildXmlElement(element,"upgradeDescriptionId",0);
		}
		public override Achievement CreateAchievement (AchievementManager achievementManager)
		{
			return new FullyUpgradeAchievement(this,achievementManager);
		}
	}

	public class HeightAchievementDescription : AchievementDescription
	{
		public HeightAchievementDescription()
		{
		}

		public override Achievement CreateAchievement (AchievementManager achievementManager)
		{
			return new HeightAchievement(this,achievementManager);
		}
	}
	
	public class OvertakeFriendScoreAchievementDescription : AchievementDescription
	{
		public OvertakeFriendScoreAchievementDescription()
		{
		}
		public override Achievement CreateAchievement(AchievementManager achievementManager)
		{
			return new OvertakeFriendScoreAchievement(this,achievementManager);
		}
		public override bool AreRequirementsSatisfied ()
		{
			// The requirement is checked with a null argument, so availability depends on the
			// platform's leaderboard support and not on any particular player.
			var requirement = new Requirements.SupportLeaderboardRequirement();
			return requirement.IsSatisfied(null);
		}
	}

	/// <summary>
	/// Penguins saved achievement. When user accumulated a number of saved penguins over runs.
	/// </summary>
	public class PenguinsSavedAchievementDescription : AchievementDescription
	{
		public PenguinsSavedAchievementDescription()
		{
		}

		public override Achievement CreateAchievement (AchievementManager achievementManager)
		{
			return new PenguinsSavedAchievement(this,achievementManager);
		}
	}
	/// <summary>
	/// Pickupless achievement. When user travel a great distance away from the last pickup.
	/// </summary>
	public class PickuplessAchievementDescription : AchievementDescription
	{
		public PickuplessAchievementDescription()
		{
		}
		public override Achievement CreateAchievement (AchievementManager achievementManager)
		{
			return new PickuplessAchievement(this,achievementManager);
		}
	}

	/// <summary>
	/// Score achievement to check if the user has scored a certain score
	/// within a single run.
	/// </summary>
	public class ScoreAchievementDescription : AchievementDescription {
		public ScoreAchievementDescription()
		{
		}
		public override Achievement CreateAchievement (AchievementManager achievementManager)
		{
			return new ScoreAchievement(this,achievementManager);
		}
	}
		
	public class UnlockPenguinAchievementDescription : AchievementDescription
	{
		public UnlockPenguinAchievementDescription()
		{
		}

		public override Achievement CreateAchievement (AchievementManager achievementManager)
		{
			return new UnlockPenguinAchievement(this,achievementManager);
		}
	}
	
	public class UsePowerupAchievementDescription : AchievementDescription
	{
		/// <summary>
		/// An id match completes the achievement. Otherwise powerupDescriptionType is tried as a
		/// type name.
		/// </summary>
		public int powerupDescriptionId;
		/// <summary>
		/// Resolved with Type.GetType in UserPowerupAchievement, so it needs a name that method can
		/// find: a namespace-qualified name for types in the same assembly, or an
		/// assembly-qualified one for other assemblies.
		/// </summary>
		public string powerupDescriptionType;
		
		public UsePowerupAchievementDescription()
		{
		}
		
		public override void InitializeFromXml(XmlElement element)
		{
			base.InitializeFromXml (element);
			powerupDescriptionId = ParseIntFromChildXmlElement(element,"powerupDescriptionId",0);
			powerupDescriptionType = ParseStringFromChildXmlElement(element,"powerupDescriptionType",null);
		}
		
		public override Achievement CreateAchievement (AchievementManager achievementManager)
		{
			// The runtime class is named UserPowerupAchievement, not UsePowerupAchievement.
			return new UserPowerupAchievement(this,achievementManager);
		}
	}
	
	/// <summary>
	/// Needs no extra fields, because its achievement matches any RocketBoosterPowerupDescription
	/// by type.
	/// </summary>
	public class UseRocketBoosterPowerupAchievementDescription : AchievementDescription
	{
		public UseRocketBoosterPowerupAchievementDescription()
		{
		}

		public override Achievement CreateAchievement (AchievementManager achievementManager)
		{
			return new UseRocketBoosterPowerupAchievement(this,achievementManager);
		}
	}
}
