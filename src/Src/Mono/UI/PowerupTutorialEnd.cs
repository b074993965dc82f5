/*
 * Fails the tutorial when the player lacks an active GiantPowerup.
 */
using UnityEngine;

public class PowerupTutorialEnd : TutorialEnd
{
    public override bool HasFailed()
    {
        return !MainGame.instance.playerController.HasActivePowerup<GiantPowerup>();
    }
} 
