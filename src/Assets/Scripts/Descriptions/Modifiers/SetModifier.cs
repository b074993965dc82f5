/*
 * Replaces the incoming value with a fixed number from the constructor or from the XML value
 * attribute. It ignores both the input and the level context.
 */
using System.Xml;

namespace Modifiers {
	public class SetModifier : ValueModifier {
		private float setValue;

		public SetModifier(Requirements.Requirement requirement, float setValue) : base(requirement) {
			this.setValue = setValue;
		}

		public SetModifier() {
		}

		public override void InitializeFromXml(XmlElement element) {
			base.InitializeFromXml(element);
			setValue = ParseFloatXmlAttribute(element, "value", 0.0f);
		}

		public override float Apply(float valueToModify, LevelContext levelContext) {
			return setValue;
		}
	}
}
