using System.IO;

public interface Savable {
	void WriteSaveData(BinaryWriter writer);
	void ReadSaveData(BinaryReader reader);
}
