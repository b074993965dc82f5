/*
 * Builds a falling pillar section from the description's configured object names.
 */
namespace TrackSections {
	public class FallingPillarSectionDescription : AnimateOnPlayerApproachSectionDescription {
		public override TrackSection CreateTrackSection() {
			return new FallingPillarSection(this, names);
		}
	}
}
