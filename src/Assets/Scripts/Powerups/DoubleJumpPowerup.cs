using UnityEngine;

public class DoubleJumpPowerup : ActivePowerup {
	public override void Restart() {
		base.Restart();
		
		// power up player jump
		playerController.jumpCount = 2;
	}
	
	public override void Finish() {
		base.Finish();
		
		// return player jump to normal
		playerController.jumpCount = 1;
	}
}
