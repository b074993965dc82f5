/*
 * Game-object section description whose implicit requirements add LevelHeightRequirement(0, 1) to
 * every rule of the base group.
 */
using Requirements;

namespace TrackSections
{
	public class WaterLevelGameObjectSectionDescription : GameObjectSectionDescription
	{
		public WaterLevelGameObjectSectionDescription()
		{
		}

		protected override RequirementGroup GetImplicitRequirement()
		{
			RequirementGroup requirementGroup = base.GetImplicitRequirement();
			requirementGroup.AddRequirement(new LevelHeightRequirement(0, 1));
			return requirementGroup;
		}
	}
}
