using System.Xml;

public class CoinPackDescription : Description {
	public int coins;
	public string iconName;
	public bool bestValue;
	public int rewardItemId;

	public override void InitializeFromXml(XmlElement element) {
		base.InitializeFromXml(element);
		coins = ParseIntXmlAttribute(element, "coins", 0);
		iconName = ParseStringXmlAttribute(element, "iconName", null);
		bestValue = ParseBoolXmlAttribute(element, "bestValue", false);
		rewardItemId = ParseIntXmlAttribute(element, "rewardItemId", 0);
	}
}
