/*
 * Multiplies the incoming value by a fixed factor set by the constructor or by the XML value
 * attribute.
 */
using System.Xml;

namespace Modifiers {
	public class Multiply : ValueModifier {
		private float multiplyValue;

		public Multiply(Requirements.Requirement requirement, float multiplyValue) : base(requirement) {
			this.multiplyValue = multiplyValue;
		}

		public Multiply() {
		}

		public override void InitializeFromXml(XmlElement element) {
			base.InitializeFromXml(element);
			// The default when the attribute is absent is 0, not 1, so Apply then returns 0 for
			// any finite input.
			multiplyValue = ParseFloatXmlAttribute(element, "value", 0.0f);
		}

		public override float Apply(float valueToModify, LevelContext levelContext) {
			return valueToModify * multiplyValue;
		}
	}
}
