/*
 * Custom formatters for String.Format and similar calls: each GetFormat hands back the formatter
 * itself as ICustomFormatter, so a format item such as {0:size} reaches its Format method. The
 * numeric formatter scales values through a unit table by steps of 1000 or 1024 and can also read
 * such texts back. The other two formatters turn values into resource keys, look them up through
 * the default localizer and fall back to the key. Null and DBNull show as an empty string in each
 * of them.
 */
using System;
using System.Globalization;
using BrariVan.Core.Localization;

namespace BrariVan.Utility.Common
{
    /// <summary>
    /// Shows numbers in a unit chosen by the format: "speed" (Hz), "size" (bytes), "networkspeed" (bits per
    /// second), "ppm" (pages per minute), "dpi" (dots per inch), e.g. 2400000000 as "2.4 GHz". The *FromString
    /// methods read such a text (or a plain number) back into the base unit.
    /// </summary>
    public class NumericValueFormatter : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// Units run from the base upward, and a unit's index is the power of the step it stands
        /// for, both when showing and when reading back.
        /// </summary>
        private static readonly string[] SpeedUnits = { "Hz", "KHz", "MHz", "GHz", "THz" };
        private static readonly string[] SizeUnits = { "B", "KB", "MB", "GB", "TB" };
        private static readonly string[] NetworkSpeedUnits = { "bps", "Kbps", "Mbps", "Gbps", "Tbps" };

        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null || arg == DBNull.Value)
            {
                return "";
            }
            double value;
            // The value is read through its invariant text, so numbers of any type and numeric
            // strings work alike; anything else, such as a name, is shown unchanged in the current
            // culture.
            if (!Double.TryParse(Convert.ToString(arg, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return Convert.ToString(arg, CultureInfo.CurrentCulture);
            }
            switch (format)
            {
                case "speed":
                    return Scaled(value, 1000, SpeedUnits);
                case "size":
                    return Scaled(value, 1024, SizeUnits);
                case "networkspeed":
                    return Scaled(value, 1000, NetworkSpeedUnits);
                case "ppm":
                    return value.ToString("0.##", CultureInfo.CurrentCulture) + " ppm";
                case "dpi":
                    return value.ToString("0.##", CultureInfo.CurrentCulture) + " dpi";
                default:
                    // Any other format, including null, is an ordinary numeric format string such
                    // as "N2".
                    return value.ToString(format, CultureInfo.CurrentCulture);
            }
        }

        public static long SpeedFromString(string text)
        {
            return FromString(text, 1000, SpeedUnits);
        }

        public static long SizeFromString(string text)
        {
            return FromString(text, 1024, SizeUnits);
        }

        public static long NetworkSpeedFromString(string text)
        {
            return FromString(text, 1000, NetworkSpeedUnits);
        }

        public static long PrinterSpeedFromString(string text)
        {
            return FromString(text, 1, new[] { "ppm" });
        }

        public static long PrinterResolutionFromString(string text)
        {
            return FromString(text, 1, new[] { "dpi" });
        }

        private static string Scaled(double value, double step, string[] units)
        {
            int unit = 0;
            // Divides while the magnitude reaches the step and a larger unit remains: 2400000000
            // by 1000 gives 2.4 GHz, and 1536 by 1024 gives 1.5 KB. Values past the last unit stay
            // in it, for example 5000 THz.
            while (unit < units.Length - 1 && Math.Abs(value) >= step)
            {
                value /= step;
                unit++;
            }
            return value.ToString("0.##", CultureInfo.CurrentCulture) + " " + units[unit];
        }

        // The leading number of the text times the unit that follows it (none: the base unit); 0 without a number.
        private static long FromString(string text, double step, string[] units)
        {
            text = (text ?? "").Trim();
            int end = 0;
            // Only a leading sign, digits and separators belong to the number, and the rest is the
            // unit, with or without a space; so "2GHz" and "2 GHz" both give 2000000000.
            while (end < text.Length && (Char.IsDigit(text[end]) || text[end] == '.' || text[end] == ',' || (end == 0 && text[end] == '-')))
            {
                end++;
            }
            double value;
            if (!Double.TryParse(text.Substring(0, end), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value))
            {
                // Empty or null text, or text that does not start with a number, gives 0.
                return 0;
            }
            string unit = text.Substring(end).Trim();
            for (int i = 0; i < units.Length; i++)
            {
                if (String.Equals(unit, units[i], StringComparison.OrdinalIgnoreCase))
                {
                    // For example, "1.5 GB" in en-US has unit index 3, giving 1.5 * 1024^3 =
                    // 1610612736. A unit not in the table, or no unit, leaves the number in the
                    // base unit.
                    value *= Math.Pow(step, i);
                    break;
                }
            }
            // Math.Round rounds halves to even, so 2.5 becomes 2.
            return (long)Math.Round(value);
        }
    }

    /// <summary>Shows a value as the localized text of the resource key it holds (the key itself when it has none).</summary>
    public class LocalizedFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null || arg == DBNull.Value)
            {
                return "";
            }
            string key = Convert.ToString(arg, CultureInfo.InvariantCulture);
            // The key is read in the invariant culture, so a numeric key gives the same text in
            // every culture.
            return Localization.GetDefaultLocalizer().GetResourceString(key) ?? key;
        }
    }

    /// <summary>Shows a boolean as the localized text of the resource key "Yes" or "No".</summary>
    public class BooleanFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null || arg == DBNull.Value)
            {
                return "";
            }
            // A number counts as true when it is not zero; a string must read "True" or "False" in
            // any case, or else Convert.ToBoolean throws FormatException.
            string key = Convert.ToBoolean(arg, CultureInfo.InvariantCulture) ? "Yes" : "No";
            return Localization.GetDefaultLocalizer().GetResourceString(key) ?? key;
        }
    }
}
