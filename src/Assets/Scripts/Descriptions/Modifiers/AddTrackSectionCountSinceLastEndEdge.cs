/*
 * Adds the level context's count of track sections since the previous end edge, scaled by a
 * multiplier. The multiplier comes from the constructor or from the XML multiplyer attribute.
 */
using System.Xml;

namespace Modifiers {
	public class AddTrackSectionCountSinceLastEndEdge : ValueModifier {
		public float multiplyer;

		public AddTrackSectionCountSinceLastEndEdge(Requirements.Requirement requirement, float multiplyer) : base(requirement) {
			this.multiplyer = multiplyer;
		}

		public AddTrackSectionCountSinceLastEndEdge() {
		}

		public override void InitializeFromXml(XmlElement element) {
			base.InitializeFromXml(element);
			multiplyer = ParseFloatXmlAttribute(element, "multiplyer", 0.0f);
		}

		public override float Apply(float valueToModify, LevelContext levelContext) {
			// Example: a count of 4 with multiplier 2.5 turns 10 into 20. A missing attribute
			// gives 0, which means no change.
			return valueToModify + levelContext.GetTrackSectionCountSincePreviousEndEdge() * multiplyer;
		}
	}
}
