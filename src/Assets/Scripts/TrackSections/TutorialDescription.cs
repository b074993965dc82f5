using System.Xml;

public class TutorialDescription : Description
{

    public int trackSectionId;

    public string iconName;
    public string descriptionText;

	public TutorialDescription()
	{
		
	}

	/// <summary>
	/// descriptionText comes from a child element; iconName and trackSectionId come from
	/// attributes. Missing values give null and 0.
	/// </summary>
	public override void InitializeFromXml (XmlElement element)
	{
		base.InitializeFromXml (element);

        // Load all parameters from the given Xml element.
        descriptionText = ParseStringFromChildXmlElement(element, "description", null);
        iconName = ParseStringXmlAttribute(element, "iconName", null);
        trackSectionId = ParseIntXmlAttribute(element, "trackSectionId", 0); // where to present the tutorial
	}
}
