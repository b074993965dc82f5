/*
 * Leaderboard metadata read from XML, plus conversion between float scores and fixed-point
 * integers.
 */
using System.Xml;
using UnityEngine;
using Social;
using Utils;

public class LeaderboardDescription : Description {
	public string name;
	public int fixedPoints;
	
	public override void InitializeFromXml(XmlElement element) {
		base.InitializeFromXml(element);
		name = ParseStringFromChildXmlElement(element, "name");
		fixedPoints = ParseIntXmlAttribute(element, "fixedPoints", 0);
	}
	
	/// <summary>
	/// Multiplies by 10^fixedPoints and floors: with fixedPoints 2, 12.345 becomes 1234, and
	/// converting back gives 12.34.
	/// </summary>
	public long ConvertToReportableScore(float score) {
		return Mathf.FloorToInt(score * Mathf.Pow(10f, fixedPoints));
	}
	
	public float ConvertFromReportedScore(long reportedScore) {
		return reportedScore / Mathf.Pow(10f, fixedPoints);
	}
}
