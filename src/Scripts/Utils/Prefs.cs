/*
 * Static key-value store for settings, held in one in-memory dictionary whose values are int,
 * long, float, string, bool or DateTime. Setters and DeleteKey mark the store dirty. Flush writes
 * the whole dictionary to a single binary file through a DataStorage, but only when the store is
 * dirty, and Load reads that file back into the dictionary. Getters cast the stored object, so the
 * type requested must match the type stored.
 */
using UnityEngine;

using System;
using System.IO;
using System.Collections.Generic;

public class Prefs
{
	/// <summary>
	/// Type tags written before each entry; Flush and Load must agree on them, and changing one
	/// would misread files already written.
	/// </summary>
	private const Byte DATA_INT = 1;
	private const Byte DATA_LONG = 2;
	private const Byte DATA_FLOAT = 3;
	private const Byte DATA_STRING = 4;
	private const Byte DATA_BOOL = 5;
	private const Byte DATA_DATE_TIME = 6;
	
	/// <summary>
	/// Lookups use the value's exact runtime type, so any other type has no tag.
	/// </summary>
	private static Dictionary<Type, Byte> TypeIndexMap = new Dictionary<Type, Byte>() {
		{ typeof (int), DATA_INT },
		{ typeof (long), DATA_LONG },
		{ typeof (float), DATA_FLOAT },
		{ typeof (string), DATA_STRING },
		{ typeof (bool), DATA_BOOL },
		{ typeof (DateTime), DATA_DATE_TIME }
	};

	public static string dictionaryFileName = "prefs";
	
	private static Dictionary<string, object> dictionary = new Dictionary<string, object>();

	public static void SetValue( string key, int value)
	{
		dictionary[key] = value;
		flushFlag = true;
	}
		
	public static void SetValue( string key, long value)
	{
		dictionary[key] = value;
		flushFlag = true;
	}
	
	public static void SetValue( string key, float value)
	{
		dictionary[key] = value;
		flushFlag = true;
	}
	
	public static void SetValue( string key, string value)
	{
		// A null string removes the key instead of being stored, so Flush never meets a null
		// value, whose GetType call would throw.
		if (value == null)
		{
			DeleteKey(key);
			return;
		}
		dictionary[key] = value;
		flushFlag = true;
	}
	
	public static void SetValue( string key, bool value)
	{
		dictionary[key] = value;
		flushFlag = true;
	}

	public static void SetValue(string key, DateTime value)
	{
		dictionary[key] = value;
		flushFlag = true;
	}

	public static int GetInt( string key, int defaultValue = 0)
	{
		object value;
		// The unboxing cast requires exactly the stored type: a value saved with the long overload
		// throws InvalidCastException here.
		if (dictionary.TryGetValue(key, out value)) return (int) value;
		else return defaultValue;
	}
	
	public static long GetLong( string key, long defaultValue = 0)
	{
		object value;
		if (dictionary.TryGetValue(key, out value)) return (long) value;
		else return defaultValue;
	}
	
	public static string GetString( string key, string defaultValue = null)
	{
		object value;
		// A non-string value under this key comes back as null rather than throwing.
		if (dictionary.TryGetValue(key, out value)) return value as string;
		else return defaultValue;
	}
	
	public static float GetFloat( string key, float defaultValue = 0f)
	{
		object value;
		if (dictionary.TryGetValue(key, out value)) return (float) value;
		else return defaultValue;
	}
	
	public static bool GetBool( string key, bool defaultValue = false)
	{
		object value;
		if (dictionary.TryGetValue(key, out value)) return (bool) value;
		else return defaultValue;
	}
	
	public static DateTime GetDateTime(string key, DateTime defaultValue = default(DateTime))
	{
		object value;
		if (dictionary.TryGetValue (key, out value)) return (DateTime)value;
		else return defaultValue;
	}
	
	public static bool HasKey( string key)
	{
		return dictionary.ContainsKey(key);
	}
	
	public static bool DeleteKey( string key)
	{
		bool ret = dictionary.Remove(key);
		// Removing a missing key leaves the dirty flag unchanged.
		if (ret) flushFlag = true;
		return ret;
	}
	
	

	
	/// <summary>
	/// Set by every change and cleared only after the write returns, so a write that throws leaves
	/// the store dirty.
	/// </summary>
	private static bool flushFlag = false;
	
	public static void Flush( DataStorage dataStorage)
	{
		if (flushFlag)
		{
			// open memory stream
			using ( var stream = new MemoryStream())
			{
				using ( var writer = new BinaryWriter( stream))
				{
					// write size
					writer.Write( dictionary.Count);
					
					foreach (var item in dictionary)
					{
						var obj = item.Value;
						var clazz = obj.GetType();
						
						Byte type = 0;
						
						// Each entry is written as its type tag byte, then the key as a
						// length-prefixed string, then the value in its native binary form.
						if ( TypeIndexMap.TryGetValue(clazz, out type))
						{
							// write marshal type
							writer.Write( type);
							writer.Write( item.Key);
							
							
							switch (type)
							{
							case DATA_INT: writer.Write( (int) obj); break;
							case DATA_LONG: writer.Write( (long) obj); break;
							case DATA_FLOAT: writer.Write( (float) obj); break;
							case DATA_STRING: writer.Write( (string) obj); break;
							case DATA_BOOL: writer.Write( (bool) obj); break;
							// DateTime goes through the Write helper, which stores it as its
							// ToBinary Int64.
							case DATA_DATE_TIME: Write( writer, (DateTime) obj); break;
							}
						}
						else
						{
							DebugUtils.AssertFail("data type not found in index mapping: " + clazz);							
						}
					}
					writer.Flush();
					
					// write stream
					dataStorage.WriteAllBytes( dictionaryFileName, stream.ToArray());
					flushFlag = false;
				}
			}
		}
		else
		{
			DebugUtils.Log("Nothing in prefs to flush");
		}
	}
	
	public static void Load(DataStorage dataStorage)
	{
		// Any read error is logged and swallowed; entries parsed before the error stay in the
		// dictionary.
		try
		{
			// read
			var bytes = dataStorage.ReadAllBytes(dictionaryFileName);
			
			// if bytes exists
			if ( bytes != null && bytes.Length > 0)
			{
				// open stream
				var reader = new BinaryReader( new MemoryStream( bytes));
				
				var size = reader.ReadInt32();
				for (var i = 0; i < size; i++)
				{
					var type = reader.ReadByte();
					var key = reader.ReadString();

					object value = null;
					switch (type)
					{
					case DATA_INT: value = reader.ReadInt32(); break;
					case DATA_LONG: value = reader.ReadInt64(); break;
					case DATA_FLOAT: value = reader.ReadSingle(); break;
					case DATA_STRING: value = reader.ReadString(); break;
					case DATA_BOOL: value = reader.ReadBoolean(); break;
					// FromBinary reverses the ToBinary value written by Flush.
					case DATA_DATE_TIME: value = DateTime.FromBinary(reader.ReadInt64()); break;
					}

					if (value != null)
					{
						// Loaded entries overwrite existing keys, and keys absent from the file
						// are kept.
						dictionary[key] = value;
					}
					else
					{
						DebugUtils.AssertFail("data read is null: key=" + key + " type=" + type);
					}
				}
				reader.Close();
			}
		}
		catch( Exception e)
		{
			DebugUtils.Log(e.Message);
		}
	}
	
	static void Write(BinaryWriter writer, int value)
	{
		writer.Write(value);
	}
	
	static void Write(BinaryWriter writer, long value)
	{
		writer.Write(value);
	}
	
	static void Write(BinaryWriter writer, float value)
	{
		writer.Write(value);
	}
	
	static void Write(BinaryWriter writer, string value)
	{
		writer.Write(value);
	}
	
	static void Write(BinaryWriter writer, bool value)
	{
		writer.Write(value);
	}

	static void Write (BinaryWriter writer, DateTime value)
	{
		// ToBinary keeps the DateTime's Kind, which Load restores through DateTime.FromBinary.
		writer.Write (value.ToBinary());
	}
}
