// Stand-in for I2 Localization (I2.Loc): terms from the game's terms file, language codes from .NET culture data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        private static Dictionary<string, string> terms;

        public static string GetTranslation(string term)
        {
            if (terms == null)
            {
                string path = Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.json");
                terms = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
            }
            return terms.TryGetValue(term, out string text) ? text : null;
        }

        public static string GetLanguageCode(string language)
        {
            CultureInfo culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures).FirstOrDefault(c => c.EnglishName == language);
            return culture == null ? string.Empty : culture.TwoLetterISOLanguageName;
        }
    }
}
