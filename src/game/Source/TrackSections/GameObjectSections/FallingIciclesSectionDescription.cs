/*
 * Settings for falling icicle sections: the trigger distance from playerDistance (default 0), the
 * number of icicles to drop from iciclesToFall (default 1), and the animation name from a child
 * element.
 */
using System.Xml;

namespace TrackSections {
	public class FallingIciclesSectionDescription : GameObjectSectionDescription {
		public float distanceToPlayer;
		public int iciclesToFall;
		public string animationName;
		
		public override void InitializeFromXml(XmlElement element) {
			base.InitializeFromXml(element);
			distanceToPlayer = ParseFloatXmlAttribute(element, "playerDistance", 0);
			iciclesToFall = ParseIntXmlAttribute(element, "iciclesToFall", 1);
			animationName = ParseStringFromChildXmlElement(element, "animationName");
		}
		
		public override TrackSection CreateTrackSection() {
			return new FallingIciclesSection(this, names);
		}
	}
}
