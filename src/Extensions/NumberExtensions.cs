/*
 * Small numeric conversions: int widened and double narrowed to float, a float array widened to a
 * new double array, and a byte formatted with the invariant culture so its digits never depend on
 * the current culture.
 */
using System.Globalization;

namespace GallaTor.Extensions
{
    internal static class NumberExtensions
    {
        public static float ToSingle(this int value)
        {
            return value;
        }

        public static float ToSingle(this double value)
        {
            // The cast rounds to the nearest float; a double beyond the float range becomes
            // infinity.
            return (float)value;
        }

        /// <summary>
        /// Returns a new array holding each value widened to double.
        /// </summary>
        public static double[] ToDouble(this float[] values)
        {
            ArgumentNullException.ThrowIfNull(values);
            return Array.ConvertAll(values, value => (double)value);
        }

        public static string ToNumberString(this byte value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
