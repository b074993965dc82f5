/*
 * Halves the player's scale and shows the LADYBUG part while active. Finish restores the scale
 * saved in Restart and hides the part.
 */
using Upgrades;
using Upgrades.Descriptions;
using UnityEngine;

public class ShrinkPowerup : ActivePowerup
{
    Vector3 defaultScale;

    public override void Restart()
    {
        base.Restart();

        // Saved before scaling, so Finish returns exactly to it; for example, 1 goes to 0.5 and
        // back to 1.
        defaultScale = playerController.transform.localScale;
        playerController.transform.localScale *= 0.5f;

	    PenguinParts.ShowPart(playerController.gameObject, PenguinParts.LADYBUG);
    }

    public override void Finish()
    {
        base.Finish();
        playerController.transform.localScale = defaultScale;

	    PenguinParts.HidePart(playerController.gameObject, PenguinParts.LADYBUG);
    }
    
}
