// Small working replacement for the I2 Localization plug-in: looks terms up in terms.txt
// (one "TERM=text" a line), which ships with the main code and is copied beside the build output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		private static Dictionary<string, string> m_Terms = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "terms.txt"))
			.Select(line => line.Split('=', 2)).ToDictionary(term => term[0], term => term[1]);

		public static bool TryGetTermTranslation(string term, out string translation)
		{
			return m_Terms.TryGetValue(term, out translation);
		}
	}
}
