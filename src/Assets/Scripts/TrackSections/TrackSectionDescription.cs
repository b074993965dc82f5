/*
 * Describes a track section loaded from XML, decides whether it may be chosen next and how likely
 * it is, and creates the section itself. InitializeFromXml reads edge, flip, requirement,
 * weight-modifier and base-weight settings. The requirement property builds once and caches a
 * group of implicit rules plus any explicit requirement from XML. GetWeightToAppear runs the base
 * weight through each modifier whose own requirement holds in the current level context.
 */
using Utils;
using System.Xml;
using Requirements;
using Modifiers;


namespace TrackSections
{
	public class TrackSectionWeightConstants
	{
		public const int WEIGHT_MAX = int.MaxValue / 2; // use half since we need to have room for double and other things hapening
		public const int WEIGHT_MIN = 0;
        /// <summary>
        /// Named tiers step by 80; baseWeight falls back to WEIGHT_MEDIUM when the XML attribute is
        /// absent.
        /// </summary>
        public const int WEIGHT_RARE = 80;
		public const int WEIGHT_LOW = 160;
		public const int WEIGHT_MEDIUM = 240;
		public const int WEIGHT_HIGH = 320;
		public const int WEIGHT_VERY_HIGH = 400;
	}

	public abstract class TrackSectionDescription : Description
	{
		private int baseWeight;

		private Requirements.Requirement explicitRequirement;

		private ValueModifier[] weightModifiers;

		public bool hasStartEdge = false;
		public bool hasEndEdge = false;

		public bool flipped = false;
		public bool randomFlip = false; // ignores flipped property and randomizes direction. Used by the renders with more than one testure.

		/// <summary>
		/// Width and height types keep 0 here; InitializeFromXml does not read them.
		/// </summary>
		public int startWidthType = 0;
		public int endWidthType = 0;

		public int startHeightType = 0;
		public int endHeightType = 0;

		/// <summary>
		/// Filled on first access of requirement and reused after that, so later changes to the
		/// edge or tag settings do not alter it.
		/// </summary>
		private Requirement _requirement;

		public TrackSectionDescription()
		{
		}

		public override void InitializeFromXml (XmlElement element)
		{
			base.InitializeFromXml (element);

			hasStartEdge = ParseBoolXmlAttribute(element, "startEdge", false);
			hasEndEdge = ParseBoolXmlAttribute(element, "endEdge", false);

			flipped = ParseBoolXmlAttribute(element, "flipped", false);
			randomFlip = ParseBoolXmlAttribute(element, "randomFlip", false);

			explicitRequirement = ParseRequirementGroupFromChildXmlElement (element, "requirements");

			weightModifiers = ParseValueModifiersFromChildXmlElement (element, "weightModifiers");

			baseWeight = ParseIntXmlAttribute (element, "baseWeight", TrackSectionWeightConstants.WEIGHT_MEDIUM);
		}

		public abstract TrackSection CreateTrackSection();

		public bool AreRequirementsSatisfied(LevelContext levelContext)
		{
			return requirement.IsSatisfied(levelContext);
		}

		public Requirements.Requirement requirement
        {
            get
            {
                if (_requirement == null)
                {
                    _requirement = GetRequirement();
                }
                return _requirement;
            }
        }

		/// <summary>
		/// Starts from the implicit group and appends the explicit requirement only when one was
		/// parsed.
		/// </summary>
		private Requirement GetRequirement()
		{
			RequirementGroup requirementGroup = GetImplicitRequirement();

			if (explicitRequirement != null)
			{
				requirementGroup.AddRequirement(explicitRequirement);
			}

			return requirementGroup;
		}

		/// <summary>
		/// Always adds NotSameAsLastSectionRequirement for this description, then exactly one of
		/// the two end-edge requirements depending on hasStartEdge.
		/// </summary>
		protected virtual RequirementGroup GetImplicitRequirement()
		{
			RequirementGroup requirementGroup = new RequirementGroup();

			requirementGroup.AddRequirement(new NotSameAsLastSectionRequirement(this));

			if (hasStartEdge)
			{
				requirementGroup.AddRequirement(new HasEndEdgeInLastSectionRequirement());
			}
			else
			{
				requirementGroup.AddRequirement(new HasNoEndEdgeInLastSectionRequirement());
			}

			if (hasEndEdge && !hasStartEdge)
			{
				// A section with an end edge but no start edge passes a minimum distance of 6*4.0
				// = 24.
				requirementGroup.AddRequirement(new AtLeastDistanceFromLastStartEdgeRequirement(6*4.0f));
			}

			if (HasTag("no_consecutive"))
			{
				requirementGroup.AddRequirement(new NotLastSectionWithTagRequirement("no_consecutive"));
			}

			return requirementGroup;
		}
		
		/// <summary>
		/// Weight is kept as float so modifiers can scale it; they apply in array order, each to
		/// the previous result, and the int cast truncates. Example: base 240 and one modifier that
		/// multiplies by 1.5 gives 360.
		/// </summary>
		public int GetWeightToAppear(LevelContext levelContext)
		{			
			float weight = GetBaseWeight(levelContext);		

			// apply modifiers if any
			if (weightModifiers != null)
            {
				foreach (ValueModifier modifier in weightModifiers)
                {
                    if (modifier.IsRequirementSatisfied(levelContext))
                    {
                        weight = modifier.Apply(weight, levelContext);
                    }
                }
            }

            return (int)weight;
		}

		/// <summary>
		/// The base has no prefabs and returns null; subclasses override.
		/// </summary>
		public virtual string[] GetGameObjectPrefabNames()
		{
			return null;
		}

        /// <summary>
        /// Virtual so subclasses can derive the weight from the level context; the base ignores it.
        /// </summary>
        public virtual int GetBaseWeight(LevelContext levelContext)
        {
			return baseWeight; 
        }
	}


}
