/*
 * Reads the group child name and the minimum and maximum number of groups to show, both defaulting
 * to 0. RandomGroupSection passes the maximum plus one as the upper bound when drawing.
 */
using System.Xml;

namespace TrackSections {
	public class RandomGroupSectionDescription : GameObjectSectionDescription {
		public string groupName;
		public int minGroupsToShow;
		public int maxGroupsToShow;
		
		public override void InitializeFromXml(XmlElement element) {
			base.InitializeFromXml(element);
			groupName = ParseStringFromChildXmlElement(element, "groupName");
			minGroupsToShow = ParseIntXmlAttribute(element, "minGroupsToShow", 0);
			maxGroupsToShow = ParseIntXmlAttribute(element, "maxGroupsToShow", 0);
		}
		
		public override TrackSection CreateTrackSection() {
			return new RandomGroupSection(this, names);
		}
	}
}
