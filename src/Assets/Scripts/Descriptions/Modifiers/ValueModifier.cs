/*
 * Base for modifiers that transform a float under an optional requirement. XML loading reads the
 * requirement group from the requirements child element before subclasses read their own
 * attributes.
 */
using System.Xml;

namespace Modifiers {
	public abstract class ValueModifier : Description {
		private Requirements.Requirement requirement;

		public abstract float Apply(float valueToModify, LevelContext levelContext);

		public ValueModifier(Requirements.Requirement requirement) {
			this.requirement = requirement;
		}

		public ValueModifier() {
		}

		public override void InitializeFromXml(XmlElement element) {
			base.InitializeFromXml(element);
			requirement = ParseRequirementGroupFromChildXmlElement(element, "requirements");
		}

		/// <summary>
		/// A null requirement means the modifier counts as applicable in every context.
		/// </summary>
		public bool IsRequirementSatisfied(LevelContext levelContext) {
			if (requirement != null) {
				return requirement.IsSatisfied(levelContext);
			}

			return true;
		}
	}
}
