// Stand-in for NGUI's Localization: the string tables of the languages, the one in use, and OnLocalize for listeners.
using System.Collections.Generic;
using UnityEngine;

public class Localization
{
	static Localization current;

	Dictionary<string, Dictionary<string, string>> tables = new Dictionary<string, Dictionary<string, string>>();
	Dictionary<string, string> strings = new Dictionary<string, string>();
	string language;

	public static Localization instance
	{
		get
		{
			if (current == null)
			{
				current = new Localization();
			}
			return current;
		}
	}

	public string currentLanguage
	{
		get { return language; }
		set
		{
			if (value == null || !tables.ContainsKey(value))
			{
				Debug.Log("Localization: no language " + value);
				return;
			}
			language = value;
			strings = tables[value];
			foreach (GameObject go in new List<GameObject>(Player.objects))
			{
				go.SendMessage("OnLocalize", this, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public void Set(string languageName, Dictionary<string, string> dictionary)
	{
		tables[languageName] = dictionary;
		if (language == null || language == languageName)
		{
			currentLanguage = languageName;
		}
	}

	public string Get(string key)
	{
		string value;
		return key != null && strings.TryGetValue(key, out value) ? value : key;
	}
}
