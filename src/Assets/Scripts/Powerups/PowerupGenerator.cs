/*
 * Keeps one static list of every powerup description, filled once by the static constructor. The
 * rest of the game uses this list to register descriptions in DescriptionDatabase, filter them by
 * availableInGame or availableInShop, look one up by type, and draw a random powerup for in-game
 * pickups. Instances hold no state of their own.
 */
using UnityEngine;
using System.Collections.Generic;
using Powerups;

public class PowerupGenerator {
	
	// The list of all the powerup descriptions
	// used for all the control base on the powerup descriptions.
	public static List<PowerupDescription> powerupDescriptions =  new List<PowerupDescription>();    
    
    /// <summary>
    /// Each description gets its own numeric id; the list order is the order RegisterDescriptions
    /// and GetPowerupDescription go through.
    /// </summary>
    static PowerupGenerator()
    {
    	powerupDescriptions.Add( new GiantPowerupDescription(1001) );
		powerupDescriptions.Add( new FishMagnetPowerupDescription(1003) );
		powerupDescriptions.Add( new FishFrenzyPowerupDescription(1004) );
		powerupDescriptions.Add( new RemoveInkPowerupDescription(1005) );
		powerupDescriptions.Add( new ExtraLifePowerupDescription(1006) );
		powerupDescriptions.Add( new LessIciclePowerupDescription(1007) );
		powerupDescriptions.Add( new FishCratePowerupDescription(1008) );
		powerupDescriptions.Add( new RocketPowerupDescription(1009) );
		powerupDescriptions.Add( new DoubleJumpPowerupDescription(1013) );
		powerupDescriptions.Add( new RocketBooster1PowerupDescription(1010) );
		powerupDescriptions.Add( new RocketBooster2PowerupDescription(1011) );
		powerupDescriptions.Add( new RocketBooster3PowerupDescription(1012) );
		// There are 2 versions of the Extra Life powerup:
		// one in the shop and one picked up ingame.
		powerupDescriptions.Add( new IngameExtraLifePowerupDescription(1014) );
    }
    
    public static void RegisterDescriptions()
    {
    	foreach (PowerupDescription powerupDescription in powerupDescriptions)
    	{
    		DescriptionDatabase.RegisterDescription( powerupDescription );
    	}
    }
    
    /// <summary>
    /// Builds a new filtered array on every call.
    /// </summary>
    public static PowerupDescription[] GetIngamePowerupDescriptions()
    {
    	List<PowerupDescription> ingamePowerupDescriptions = powerupDescriptions.FindAll( delegate( PowerupDescription powerupDescription ) { return powerupDescription.availableInGame; } );
    	return ingamePowerupDescriptions.ToArray();
    }
    
    public static PowerupDescription[] GetInShopPowerupDescriptions()
    {
    	List<PowerupDescription> inShopPowerupDescriptions = powerupDescriptions.FindAll( delegate( PowerupDescription powerupDescription ) { return MatchInShopPowerupDescription( powerupDescription); } );
    	return inShopPowerupDescriptions.ToArray();
    }
    
    private static bool MatchInShopPowerupDescription( PowerupDescription powerupDescription) 
    {
		return powerupDescription.availableInShop;
	}
    
    /// <summary>
    /// Draws uniformly from the in-game subset; Random.Range with int bounds excludes the maximum,
    /// so with 5 in-game descriptions the indexes 0 to 4 are equally likely.
    /// </summary>
    public PowerupDescription generateNextIngamePowerupDescription( LevelContext levelContext ) 
    {
		PowerupDescription[] ingamePowerupDescriptions = GetIngamePowerupDescriptions();
		PowerupDescription nextPowerupDescription = ingamePowerupDescriptions[Random.Range(0, ingamePowerupDescriptions.Length)];
		return nextPowerupDescription;
	}
	
	/// <summary>
	/// Returns the first description in list order that is a T, including subclasses of T, or null
	/// when none matches.
	/// </summary>
	public static T GetPowerupDescription<T>() where T : PowerupDescription
	{
		return powerupDescriptions.Find( delegate( PowerupDescription powerupDescription ) { return powerupDescription is T; } ) as T;
	}

}
