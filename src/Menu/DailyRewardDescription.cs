/*
 * Daily reward data read from XML: the base description fields plus the number of coins granted.
 */
using System.Xml;

public class DailyRewardDescription : Description {
	
	public int coins;
	
	public override void InitializeFromXml(XmlElement element) {
		base.InitializeFromXml(element);
		// Reads the "coins" child element, passing 0 as the default.
		this.coins = ParseIntFromChildXmlElement(element, "coins", 0);
	}
}
