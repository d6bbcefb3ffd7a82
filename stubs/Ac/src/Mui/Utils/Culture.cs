// Stand-in for the maker's localization framework (namespace Ac.Mui): called members only.
using System.Globalization;
using System.Threading;

namespace Ac.Mui.Utils
{
    /// <summary>
    /// Keeps the cultures the process started with and puts them back on the current thread.
    /// </summary>
    public static class Culture
    {
        private static readonly CultureInfo OriginalCulture;
        private static readonly CultureInfo OriginalUICulture;

        static Culture()
        {
            OriginalCulture = Thread.CurrentThread.CurrentCulture;
            OriginalUICulture = Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// Captures the original cultures (first use of this type) before anyone changes them.
        /// </summary>
        internal static void EnsureOriginalCaptured()
        {
        }

        public static void ResetCurrentCultureToOriginal()
        {
            Thread.CurrentThread.CurrentCulture = OriginalCulture;
            Thread.CurrentThread.CurrentUICulture = OriginalUICulture;
        }

        /// <summary>
        /// Keeps the current culture but uses the English decimal and group separators.
        /// </summary>
        public static void SetEnglishDecimalNumberFormat()
        {
            var culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            var format = culture.NumberFormat;
            format.NumberDecimalSeparator = ".";
            format.NumberGroupSeparator = ",";
            format.CurrencyDecimalSeparator = ".";
            format.CurrencyGroupSeparator = ",";
            format.PercentDecimalSeparator = ".";
            format.PercentGroupSeparator = ",";
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
