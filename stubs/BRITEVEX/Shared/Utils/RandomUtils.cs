// Stand-in for the framework's random helpers (BRITEVEX.Shared.Utils.RandomUtils).
using System;

namespace BRITEVEX.Shared.Utils
{
    public static class RandomUtils
    {
        private static readonly Random Random = new Random();

        /// <summary>A number from min to max, both included.</summary>
        public static int GetIntRandom(int min, int max)
        {
            lock (Random)
                return Random.Next(min, max + 1);
        }

        /// <summary>Any member of the enum.</summary>
        public static T GetEnumRandom<T>() where T : struct, Enum
        {
            var values = (T[])Enum.GetValues(typeof(T));
            return values[GetIntRandom(0, values.Length - 1)];
        }
    }
}
