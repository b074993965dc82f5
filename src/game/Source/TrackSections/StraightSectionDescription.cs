/*
 * Names the start, middle and end prefabs of a straight section, each taken from its own child
 * element. StraightSection uses the middle prefab for any null name and repeats it for every
 * middle piece.
 */
using System.Xml;

namespace TrackSections {
	public class StraightSectionDescription : TrackSectionDescription {
		public string startGameObjectName;
		public string midGameObjectName;
		public string endGameObjectName;
		
		public override void InitializeFromXml(XmlElement element) {
			base.InitializeFromXml(element);
			startGameObjectName = ParseStringFromChildXmlElement(element, "startGameObjectName");
			midGameObjectName = ParseStringFromChildXmlElement(element, "midGameObjectName");
			endGameObjectName = ParseStringFromChildXmlElement(element, "endGameObjectName");
		}
		
		public override TrackSection CreateTrackSection() {
			return new StraightSection(this);
		}
		
		public override string[] GetGameObjectPrefabNames() {
			return new string[]{startGameObjectName, midGameObjectName, endGameObjectName};
		}
	}
}
