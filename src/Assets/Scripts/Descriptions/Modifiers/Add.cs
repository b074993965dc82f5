/*
 * Adds a fixed amount to the incoming value. The amount comes from the constructor or from the XML
 * value attribute.
 */
using System.Xml;

namespace Modifiers {
	public class Add : ValueModifier {
		private float addValue;

		public Add(Requirements.Requirement requirement, float addValue) : base(requirement) {
			this.addValue = addValue;
		}

		public Add() {
		}

		public override void InitializeFromXml(XmlElement element) {
			base.InitializeFromXml(element);
			// A missing attribute gives 0, and the modifier then leaves every value unchanged.
			addValue = ParseFloatXmlAttribute(element, "value", 0.0f);
		}

		public override float Apply(float valueToModify, LevelContext levelContext) {
			return valueToModify + addValue;
		}
	}
}
