using System.Collections.Generic;
using System.Xml;

public class LocalizationDescription : Description {
	public string language;
	public Dictionary<string, string> strings = new Dictionary<string, string>();

	public override void InitializeFromXml(XmlElement element) {
		base.InitializeFromXml(element);
		language = ParseStringXmlAttribute(element, "language", null);
		foreach (XmlNode node in element.ChildNodes) {
			XmlElement textElement = node as XmlElement;
			if (textElement != null) {
				strings[textElement.GetAttribute("key")] = textElement.InnerText;
			}
		}
	}
}
