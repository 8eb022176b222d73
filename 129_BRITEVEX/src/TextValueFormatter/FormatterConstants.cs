/*
 * Provides powers of ten from 10^-12 to 10^12 as shared doubles, computed once with Math.Pow when
 * the class is initialised.
 */
using System;

namespace BRITEVEX.TextValueFormatter
{
    public static class FormatterConstants
    {
        public static readonly double THOUSAND = Math.Pow(10, 3);
        public static readonly double MILLION = Math.Pow(10, 6);
        public static readonly double BILLION = Math.Pow(10, 9);
        public static readonly double TRILLION = Math.Pow(10, 12);
        /// <summary>
        /// The negative powers cannot be represented exactly in binary floating point, so
        /// comparisons against these values should allow for rounding.
        /// </summary>
        public static readonly double MILLI = Math.Pow(10, -3);
        public static readonly double MICRO = Math.Pow(10, -6);
        public static readonly double NANO = Math.Pow(10, -9);
        public static readonly double PICO = Math.Pow(10, -12);
    }
}
