/*
 * Reads the section's object names from its gameObjectName child elements and passes the same
 * array both to the built section and as its prefab names.
 */
using System.Xml;

namespace TrackSections {
	public class GameObjectSectionDescription : TrackSectionDescription {
		protected string[] names;
		
		public override void InitializeFromXml(XmlElement element) {
			base.InitializeFromXml(element);
			names = ParseStringsFromChildXmlElement(element, "gameObjectName");
		}
		
		public override TrackSection CreateTrackSection() {
			return new GameObjectSection(this, names);
		}
		
		public override string[] GetGameObjectPrefabNames() {
			return names;
		}
	}
}
