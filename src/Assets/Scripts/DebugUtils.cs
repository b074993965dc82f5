/// <summary>
/// Static assertion and logging helpers; AssertNotNull reduces to AssertTrue on a null test.
/// </summary>
public class DebugUtils {
	public static void AssertTrue(bool shouldBeTrue, string message) {
	}

	public static void AssertNotNull(object testObject, string message) {
		AssertTrue(testObject != null, message);
	}

	public static void AssertFail(string message) {
	}

	public static void Log(string message) {
	}
}
