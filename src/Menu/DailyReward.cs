using System;
using System.IO;
using Utils;

public class DailyReward : Savable {
	public bool claimed;
	public int consecutiveClaimDays;

	private DateTime lastClaimDay = DateTime.MinValue;
	private int claimDays;

	public void Update() {
		double daysSinceClaim = (DateTime.Today - lastClaimDay).TotalDays;
		claimed = daysSinceClaim == 0;
		consecutiveClaimDays = claimed ? claimDays - 1 : (daysSinceClaim == 1 ? claimDays : 0);
	}

	public bool Claim() {
		Update();
		if (claimed) {
			return false;
		}
		claimDays = consecutiveClaimDays + 1;
		lastClaimDay = DateTime.Today;
		Update();
		return true;
	}

	public void WriteSaveData(BinaryWriter writer) {
		BinarySaveUtils.WriteDateTime(lastClaimDay, writer);
		writer.Write(claimDays);
	}

	public void ReadSaveData(BinaryReader reader) {
		lastClaimDay = BinarySaveUtils.ReadDateTime(reader);
		claimDays = reader.ReadInt32();
		Update();
	}
}
