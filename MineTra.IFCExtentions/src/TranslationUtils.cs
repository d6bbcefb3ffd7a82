using Ac.Mui;

namespace MineTra.IFCExtentions {
    /// <summary>
    /// Вспомогательный класс для получения локализованных строк
    /// </summary>
    public class TranslationUtils {
        /// <summary>
        /// Возвращает локализованную строку по коду
        /// </summary>
        /// <param name="mlCode">Код локализованной строки</param>
        /// <returns>Локализованная строка</returns>
        public static string GetString(string mlCode) {
            // The text from Localization for the given code is returned unchanged, including for
            // unknown codes.
            return Localization.GetString(mlCode);
        }
    }
}
