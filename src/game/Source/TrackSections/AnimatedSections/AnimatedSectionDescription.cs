/*
 * Adds the animation name and the optional target child name from XML child elements. The wrap
 * mode is not read from XML and stays Once unless it is set in code.
 */
using System.Xml;
using UnityEngine;

namespace TrackSections {
	public class AnimatedSectionDescription : GameObjectSectionDescription {
		public string animationName;
		public string animateObjectName;
		public WrapMode wrapMode = WrapMode.Once;
		
		public override void InitializeFromXml(XmlElement element) {
			base.InitializeFromXml(element);
			animationName = ParseStringFromChildXmlElement(element, "animationName");
			animateObjectName = ParseStringFromChildXmlElement(element, "animateObjectName");
		}
		
		public override TrackSection CreateTrackSection() {
			return new AnimatedSection(this, names);
		}
	}
}
