using System.Collections.Generic;

namespace Utils {
	public class LocalizationUtils {
		private static Dictionary<string, string> replacementTexts = new Dictionary<string, string>();

		public static void SetReplacementText(string name, string text) {
			replacementTexts[name] = text;
		}

		public static string Get(string key) {
			string text = Localization.instance.Get(key);
			foreach (KeyValuePair<string, string> replacement in replacementTexts) {
				text = text.Replace("{" + replacement.Key + "}", replacement.Value);
			}
			return text;
		}

		public static void SetCurrentLanguage(string language) {
			Localization.instance.currentLanguage = language;
			Prefs.SetValue("language", language);
		}
	}
}
