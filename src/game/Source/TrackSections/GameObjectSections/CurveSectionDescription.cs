/*
 * Builds curved sections from the description's configured object names.
 */
namespace TrackSections {
	public class CurveSectionDescription : GameObjectSectionDescription {
		public override TrackSection CreateTrackSection() {
			return new CurveSection(this, names);
		}
	}
}
