/*
 * Adds the trigger distance, read from the playerDistance attribute with a default of 0, and
 * builds approach-triggered sections.
 */
using System.Xml;

namespace TrackSections {
	public class AnimateOnPlayerApproachSectionDescription : AnimatedSectionDescription {
		public float distanceToPlayer;

		public override void InitializeFromXml(XmlElement element) {
			base.InitializeFromXml(element);
			distanceToPlayer = ParseFloatXmlAttribute(element, "playerDistance", 0);
		}
		
		public override TrackSection CreateTrackSection() {
			return new AnimateOnPlayerApproachSection(this, names);
		}
	}
}
