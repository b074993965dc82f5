// Stand-in for Unity's Screen: a settable screen size.
namespace UnityEngine
{
	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; set; } = 480;
		public static int height { get; set; } = 800;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

		internal static void Reset()
		{
			width = 480;
			height = 800;
			sleepTimeout = SleepTimeout.SystemSetting;
		}
	}
}
