// Stand-in for I2 Localization: terms come from the game's language source, the English column of
// Resources/I2Languages.csv (Key,English). A term it does not hold comes back as it is.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		static Dictionary<string, string> terms;

		public static string GetTermTranslation(string term, bool fixForRTL = true)
		{
			if (terms == null)
			{
				terms = new Dictionary<string, string>();
				foreach (var line in ((TextAsset)Resources.Load("I2Languages")).text.Split('\n'))
				{
					int comma = line.IndexOf(',');
					if (comma > 0) terms[line.Substring(0, comma)] = line.Substring(comma + 1).TrimEnd('\r');
				}
			}
			return term != null && terms.TryGetValue(term, out var text) ? text : term;
		}
	}
}
