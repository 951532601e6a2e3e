using System;

namespace ValraDor.Utilities
{
    public static class DoubleExtensions
    {
        public const double Tolerance = 1.0e-9;

        /// <summary>Equality of two doubles within Tolerance.</summary>
        public static bool IsDoublesEqual(this double a, double b) => Math.Abs(a - b) < Tolerance;

        /// <summary>a is greater than b by more than Tolerance.</summary>
        public static bool IsMoreAndNotEqual(this double a, double b) => a > b && !a.IsDoublesEqual(b);

        /// <summary>a is greater than b or equal to it within Tolerance.</summary>
        public static bool IsMoreOrEqual(this double a, double b) => a > b || a.IsDoublesEqual(b);
    }
}
