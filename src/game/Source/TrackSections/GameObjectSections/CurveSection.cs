/*
 * Game-object section whose pieces are Bezier track objects, each built with the description's
 * flipped setting.
 */
namespace TrackSections {
	public class CurveSection : GameObjectSection {
		public CurveSection(TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames) {}
			
		protected override TrackObject CreateTrackObject(string name) {
			return new BezierTrackObject(name, trackSectionDescription.flipped);
		}
	}
}
