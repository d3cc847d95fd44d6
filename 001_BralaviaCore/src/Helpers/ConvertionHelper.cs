/*
 * Formats a byte count as text in units from Bytes to TB, picking the unit itself or using one the
 * caller gives.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Bralavia.Core.Helpers
{
    public static class ConvertionHelper
    {
        /// <summary>
        /// The first culture whose English name is "English"; if none matches it is null, and
        /// formatting then uses the current culture.
        /// </summary>
        private static readonly CultureInfo cultureEN = CultureInfo.GetCultures(CultureTypes.AllCultures).FirstOrDefault(r => r.EnglishName == "English");

        public enum SizeUnits
        {
            Bytes,
            KB,
            MB,
            GB,
            TB
        }

        public static string ToSize(this long value)
        {
            if (value <= 0)
            {
                return string.Format(CultureInfo.InvariantCulture, "0 {0}", SizeUnits.Bytes);
            }

            var index = SizeUnits.Bytes;
            // Moves up a unit while the value exceeds the next unit's size: 1536 passes 1024 but
            // not 1048576, so it is shown in KB.
            while (value > Math.Pow(1024, (int)index + 1) && index < SizeUnits.TB)
            {
                index++;
            }

            return value.ToSize(index);
        }

        public static string ToSize(this long value, SizeUnits unit)
        {
            if (value <= 0)
            {
                return $"0 {unit}";
            }

            var size = value / Math.Pow(1024, (int)unit);

            // Bytes and KB are rounded to whole numbers, so 1536 bytes gives "2 KB". MB and above
            // keep two decimals with a dot, so 3145728 gives "3.00 MB".
            if (unit < SizeUnits.MB || value == 0)
            {
                return $"{size.ToString("0")} {unit}";
            }

            return $"{size.ToString("0.00", cultureEN)} {unit}";
        }
    }
}
