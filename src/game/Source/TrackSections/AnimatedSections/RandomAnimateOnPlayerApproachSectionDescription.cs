/*
 * Collects every animationName child into a list for random selection; the base class also reads
 * animationName into its single-name field.
 */
using System.Xml;

namespace TrackSections {
	public class RandomAnimateOnPlayerApproachSectionDescription : AnimateOnPlayerApproachSectionDescription {
		public string[] animationNames;
		
		public override void InitializeFromXml(XmlElement element) {
			base.InitializeFromXml(element);
			
			animationNames = ParseStringsFromChildXmlElement(element, "animationName");
		}
		
		public override TrackSection CreateTrackSection() {
			return new RandomAnimateOnPlayerApproachSection(this, names);
		}
	}
}
