/*
 * Active component for the icicle powerup. It exposes its description cast to
 * LessIciclePowerupDescription, which is null for any other description type.
 */
using UnityEngine;

public class LessIciclePowerup :  ActivePowerup {
    public Powerups.LessIciclePowerupDescription lessIciclePowerupDescription
    {
        get
        {
            return powerupDescription as Powerups.LessIciclePowerupDescription;
        }
    }
}
