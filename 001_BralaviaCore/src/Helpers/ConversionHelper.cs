/*
 * Formats byte counts as readable sizes, either choosing the unit automatically or using a unit
 * the caller passes in.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Bralavia.Core.Helpers
{
    public static class ConversionHelper
    {
        public enum SizeUnits
        {
            Bytes,
            KB,
            MB,
            GB,
            TB
        }

        static readonly CultureInfo cultureEN = CultureInfo.GetCultures(CultureTypes.AllCultures).FirstOrDefault(r => r.EnglishName == "English");

        public static string ToSize(this long value)
        {
            // Zero and negative values give "0 Bytes".
            if (value <= 0)
            {
                return string.Format(CultureInfo.InvariantCulture, "0 {0}", SizeUnits.Bytes);
            }

            SizeUnits unit = SizeUnits.Bytes;
            // The comparison is strict, so 1024 stays "1024 Bytes". 3145728 exceeds 1048576 but
            // not 1073741824, so it prints "3.00 MB".
            while (value > Math.Pow(1024, (int)unit + 1) && unit < SizeUnits.TB)
            {
                unit++;
            }

            return value.ToSize(unit);
        }

        public static string ToSize(this long value, SizeUnits unit)
        {
            if (value <= 0)
            {
                return string.Format("0 {0}", unit);
            }

            double size = value / Math.Pow(1024, (int)unit);

            // Bytes and KB are rounded to whole numbers. MB and larger units show two decimals,
            // formatted with the first culture whose English name is "English", so the separator
            // is a dot.
            if (unit < SizeUnits.MB || value == 0)
            {
                return string.Format("{0} {1}", size.ToString("0"), unit);
            }

            return string.Format("{0} {1}", size.ToString("0.00", cultureEN), unit);
        }
    }
}
