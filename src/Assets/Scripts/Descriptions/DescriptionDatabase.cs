using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnityEngine;

public class DescriptionDatabase {
	private static List<Description> descriptions = new List<Description>();
	private static Dictionary<int, Description> descriptionsById = new Dictionary<int, Description>();

	public static void LoadDescriptions() {
		TextAsset textAsset = Resources.Load("Descriptions") as TextAsset;
		XmlDocument document = new XmlDocument();
		document.LoadXml(textAsset.text);
		new DescriptionGroup().InitializeFromXml(document.DocumentElement);
	}

	public static void RegisterDescription(Description description) {
		Description existing;
		if (descriptionsById.TryGetValue(description.id, out existing)) {
			descriptions[descriptions.IndexOf(existing)] = description;
		} else {
			descriptions.Add(description);
		}
		descriptionsById[description.id] = description;
	}

	public static void RegisterDescriptions(Description[] descriptionsToRegister) {
		foreach (Description description in descriptionsToRegister) {
			RegisterDescription(description);
		}
	}

	public static Description FindDescription(int id) {
		Description description;
		descriptionsById.TryGetValue(id, out description);
		return description;
	}

	public static List<T> FindDescriptions<T>() where T : Description {
		return descriptions.OfType<T>().ToList();
	}
}
