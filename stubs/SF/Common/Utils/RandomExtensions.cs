// Stand-in for the maker's random helpers (SF.Common.Utils): a number below a bound other than a given one.
using System;

namespace SF.Common.Utils
{
    public static class RandomExtensions
    {
        /// <summary>A number from 0 up to (not including) maxValue, never except; an except outside that range excludes none.</summary>
        public static int NextExceptOf(this Random random, int maxValue, int except)
        {
            if (except < 0 || except >= maxValue)
                return random.Next(maxValue);
            var value = random.Next(maxValue - 1);
            return value >= except ? value + 1 : value;
        }
    }
}
