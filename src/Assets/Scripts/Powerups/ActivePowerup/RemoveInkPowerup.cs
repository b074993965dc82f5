/*
 * Active component for the ink powerup; it adds nothing to ActivePowerup's behaviour.
 */
using UnityEngine;

public class RemoveInkPowerup : ActivePowerup {
        
}
