using System.Xml;

public class DescriptionGroup : Description {
	public override void InitializeFromXml(XmlElement element) {
		base.InitializeFromXml(element);
		foreach (XmlNode node in element.ChildNodes) {
			XmlElement childElement = node as XmlElement;
			if (childElement != null) {
				Description description = XmlToTypeMappings.CreateInstanceFromXmlName(childElement.Name) as Description;
				if (description != null) {
					description.InitializeFromXml(childElement);
					if (!(description is DescriptionGroup)) {
						DescriptionDatabase.RegisterDescription(description);
					}
				} else {
					DebugUtils.AssertFail("Xml element " + childElement.Name + " does not have a mapping to a Description in code.");
				}
			}
		}
	}
}
