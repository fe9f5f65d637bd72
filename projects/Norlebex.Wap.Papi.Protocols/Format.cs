using System.Globalization;

namespace Norlebex.Wap.Papi
{
    /// <summary>
    /// Defines helpful extension methods for formatting that are missing in PCL (but they are present full .Net).
    /// </summary>
    internal static class Format
    {
        /// <summary>
        /// Formats a string using invariant culture.
        /// </summary>
        /// <param name="format">Format string.</param>
        /// <param name="args">Format args.</param>
        /// <returns>Formatted string.</returns>
        public static string Invariant(this string format, params object[] args)
        {
            Guard.ArgumentNotNull(format, nameof(format));
            // Invariant culture keeps formatted numbers independent of the device locale, so 1.5
            // is never written as "1,5".
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }
    }
}
