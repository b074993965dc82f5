// Stand-in for the transform curves of an animation clip: moves its object to a pose while the clip plays.
namespace UnityEngine
{
	public class AnimationPose : MonoBehaviour
	{
		public string clip;
		public Vector3 position;
		public Vector3 rotation;

		private Vector3 startPosition;
		private Quaternion startRotation;
		private float t = -1.0f;

		public void Update()
		{
			AnimationState state = animation[clip];

			if (t < 0.0f && state.enabled)
			{
				startPosition = transform.localPosition;
				startRotation = transform.localRotation;
				t = 0.0f;
			}

			if (t >= 0.0f && t < 1.0f && animation.enabled)
			{
				t = state.enabled ? state.time / state.length : 1.0f;
				transform.localPosition = Vector3.Lerp(startPosition, position, t);
				transform.localRotation = Quaternion.Lerp(startRotation, Quaternion.Euler(rotation), t);
			}
		}
	}
}
