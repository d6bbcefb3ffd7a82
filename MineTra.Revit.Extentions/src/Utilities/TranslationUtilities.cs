using Ac.Mui;

namespace MineTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// Localized captions: the text of a code in the current language, else the default text.
    /// </summary>
    public static class TranslationUtilities
    {
        public static string GetText(string key, string defaultText)
        {
            return Localization.GetString(key, defaultText);
        }
    }
}
