/*
 * Serializes the game save to a byte array: item descriptions as integer ids, items as id plus
 * their own data, times as tick counts. WriteGameSave writes the local player and then the social
 * platform data, and ReadGameSave reads them back in that order. A missing or empty save yields a
 * default player.
 */
using System;
using System.IO;
using Item;

namespace Utils {
	public class BinarySaveUtils {
	
		// Writes the description id, or -1 for no description
		public static void WriteDescription(Description description, BinaryWriter writer) {
			if (description == null) {
				writer.Write(-1);
			} else {
				writer.Write(description.id);
			}
		}

		/// <summary>
		/// An id of -1 reads back as null; any other id is looked up and asserted to exist.
		/// </summary>
		public static Description ReadDescription(BinaryReader reader) {
			int id = reader.ReadInt32();
			if (id != -1) {
				Description description = DescriptionDatabase.FindDescription(id);
				DebugUtils.AssertNotNull(description, "Description (id=" + id + ") not found when loading save data");
				return description;
			}
			return null;
		}
		
		public static void WriteItem(BaseItem item, BinaryWriter writer) {
			WriteDescription(item.description, writer);
			item.WriteSaveData(writer);
		}

		/// <summary>
		/// Expects the layout written by WriteItem; the description must be present, since the item
		/// is created from it.
		/// </summary>
		public static BaseItem ReadItem(BinaryReader reader) {
			Description description = ReadDescription(reader);
			BaseItem item = description.CreateItem();
			item.ReadSaveData(reader);
			return item;
		}
		
		public static void WriteDateTime(DateTime time, BinaryWriter writer) {
			// Ticks keep the exact instant, but ReadDateTime builds the value with Kind
			// Unspecified.
			writer.Write(time.Ticks);
		}
		
		public static DateTime ReadDateTime(BinaryReader reader) {
			return new DateTime(reader.ReadInt64());
		}
		
		public static void WriteGameSave(DataStorage dataStorage, LocalPlayer localPlayer) {
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);

			localPlayer.WriteSaveData(writer);
			MainController.instance.socialPlatformManager.WriteSaveData(writer);

			// Flushed before ToArray so every written byte is in the stream.
			writer.Flush();
			stream.Flush();

			dataStorage.WriteAllBytes("save", stream.ToArray());
			writer.Close();
			stream.Close();
		}
	
		/// <summary>
		/// Reads in the same order WriteGameSave writes: player first, then social platform data.
		/// </summary>
		public static void ReadGameSave(DataStorage dataStorage, out LocalPlayer localPlayer) {
			byte[] saveData = dataStorage.ReadAllBytes("save");
			if (saveData == null || saveData.Length == 0) {
				localPlayer = LocalPlayer.CreateDefaultPlayer();
			} else {
				localPlayer = null;
				try {
					BinaryReader reader = new BinaryReader(new MemoryStream(saveData));
					localPlayer = LocalPlayer.CreateFromSaveData(reader);
					MainController.instance.socialPlatformManager.ReadSaveData(reader);
				} catch (Exception e) {
					DebugUtils.Log(e.Message);
					DebugUtils.Log(e.StackTrace);
					
					// If the player loaded but the social data failed, the loaded player is kept
					// rather than replaced with a default.
					if (localPlayer == null) {
						localPlayer = LocalPlayer.CreateDefaultPlayer();
					}
				}
			}
		}
	}
}
