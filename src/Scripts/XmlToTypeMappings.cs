/*
 * Maps element names used in data files to the C# types they create: description groups, coin
 * packs, achievement descriptions, track sections, requirements, modifiers and a few other
 * descriptions. CreateInstanceFromXmlName looks a name up in this table and builds a new object of
 * the mapped type with its parameterless constructor, returning null for names not in the table.
 * The table is a public static field, so other code can read or change its entries at runtime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using TrackSections;
using Requirements;
using Modifiers;
using Achievements.Descriptions;
using Achievements;

public class XmlToTypeMappings
{
    /// <summary>
    /// Keys use the default case-sensitive string comparer, so names must match the data exactly.
    /// Several keys may share a type, as group and trackSections both do. Each key appears once,
    /// because a duplicate would make this initializer throw when the type is first used.
    /// </summary>
    public static Dictionary<string, Type> mappings = new Dictionary<string, System.Type>()
    {
        // Descriptors
        { "group", typeof(DescriptionGroup) },
        { "trackSections", typeof(DescriptionGroup) },

        { "coinPack", typeof(CoinPackDescription) },

        { "scoreAchievement", typeof(ScoreAchievementDescription) },
        { "pickuplessAchievement", typeof(PickuplessAchievementDescription) },
        { "accumulatedScoreAchievement", typeof(AccumulatedScoreAchievementDescription) },
        { "penguinsSavedAchievement", typeof(PenguinsSavedAchievementDescription) },
        { "completedRunAchievement", typeof(CompletedRunAchievementDescription) },
        { "unlockPenguinAchievement", typeof(UnlockPenguinAchievementDescription) },
        { "usePowerupAchievement", typeof(UsePowerupAchievementDescription) },
        { "useRocketBoosterPowerupAchievement", typeof(UseRocketBoosterPowerupAchievementDescription) },
        { "passFriendHighscoreAchievement", typeof(OvertakeFriendScoreAchievementDescription) },
        { "fullyUpgradeAchievement", typeof(FullyUpgradeAchievementDescription) },
        { "collectFishAchievement", typeof(CollectFishAchievementDescription) },
        { "collideInkOctopusAchievement", typeof(CollideInkOctopusAchievementDescription) },

        // Track Sections
        { "gameObjectSection", typeof(GameObjectSectionDescription) },
        { "straightSection", typeof(StraightSectionDescription) },
        { "treeTrunkSection", typeof(TreeTrunkSectionDescription) },
        { "treeTubeSection", typeof(TreeTubeSectionDescription) },
        { "fallingPillarSection", typeof(FallingPillarSectionDescription) },
        { "randomAnimateOnPlayerApproachSection", typeof(RandomAnimateOnPlayerApproachSectionDescription) },
        { "animateOnPlayerApproachSection", typeof(AnimateOnPlayerApproachSectionDescription) },
        { "randomGroupSection", typeof(RandomGroupSectionDescription) },
        { "curveSection", typeof(CurveSectionDescription) },
        { "fallingIciclesSection", typeof(FallingIciclesSectionDescription) },

        // Requirements
        { "lessThanNSectionSinceStartRequirement", typeof(LessThanNSectionSinceStartRequirement) },
        { "levelHeightRequirement", typeof(LevelHeightRequirement) },
        { "notLastSectionWithTagRequirement", typeof(NotLastSectionWithTagRequirement) },
        { "doesNotHavePowerupRequirement", typeof(DoesNotHavePowerupRequirement) },
        { "hasPowerupRequirement", typeof(HasPowerupRequirement) },
        { "rocketPowerupLandingSpotRequirement", typeof(RocketPowerupLandingSpotRequirement) },
        { "atLeastDistanceFromLastPowerupRequirement", typeof(AtLeastDistanceFromLastPowerupRequirement) },
        { "atLeastDistanceRequirement", typeof(AtLeastDistanceRequirement) },
        { "atMostDistanceRequirement", typeof(AtMostDistanceRequirement) },

        // Modifiers
        { "set", typeof(SetModifier) },
        { "setTrackSectionWeightMax", typeof(SetTrackSectionWeightMaxModifier) },
        { "setTrackSectionWeightHigh", typeof(SetTrackSectionWeightHighModifier) },
        { "setTrackSectionWeightVeryHigh", typeof(SetTrackSectionWeightVeryHighModifier) },
        { "addTrackSectionCountSinceLastEndEdge", typeof(AddTrackSectionCountSinceLastEndEdge) },
        { "lessIciclePowerupModifier", typeof(LessIciclePowerupModifier) },

        { "dailyreward", typeof(DailyRewardDescription) },
        { "leaderboard", typeof(LeaderboardDescription) },
        { "tutorial", typeof(TutorialDescription) },
        { "localization", typeof(LocalizationDescription) }
    };
    
    /// <summary>
    /// Returns an untyped object, which callers cast to the type they expect.
    /// </summary>
    public static object CreateInstanceFromXmlName(string xmlName)
    {
        if (mappings.ContainsKey(xmlName))
        {
            // Activator needs a public parameterless constructor on the mapped type and throws
            // MissingMethodException otherwise. Each call returns a fresh instance; for example,
            // "curveSection" yields a new CurveSectionDescription.
            return Activator.CreateInstance(mappings[xmlName]);
        }

        // An unknown name, including one that differs only in letter case, gives null rather than
        // an exception, while a null name throws ArgumentNullException from ContainsKey.
        return null;
    }
}
