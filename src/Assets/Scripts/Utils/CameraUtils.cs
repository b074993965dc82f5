namespace Utils {
	public class CameraUtils {
		public static void FadeCamera(float time) {
			iTween.CameraFadeAdd();
			iTween.CameraFadeFrom(1f, time);
		}
	}
}
