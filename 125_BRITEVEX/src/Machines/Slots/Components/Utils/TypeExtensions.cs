/*
 * Generic extensions for dictionaries, arrays and lists: conditional adds, a prefix copy, an
 * in-place shuffle, an index search and a weighted random pick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Components.Utils
{
    public static class TypeExtensions
    {
        public static void AddIfKeyNotExists<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (!dictionary.ContainsKey(key))
            {
                dictionary.Add(key, value);
            }
        }

        /// <summary>
        /// Skips the add for an existing key or a null value; a value type is never null, so for
        /// value types only the key check applies.
        /// </summary>
        public static void AddIfKeyNotExistsAndValueNotNull<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (!dictionary.ContainsKey(key) && value != null)
            {
                dictionary.Add(key, value);
            }
        }

        public static T[] SubArray<T>(this T[] sourceArray, int currentIndex)
        {
            // currentIndex is inclusive: 2 copies elements 0..2, three items, and an index at or
            // past the end makes Array.Copy throw.
            var subLen = currentIndex + 1;
            var result = new T[subLen];

            Array.Copy(sourceArray, result, subLen);

            return result;
        }

        public static void Shuffle<T>(this T source, Random random) where T : IList
        {
            var n = source.Count;
            // Fisher–Yates: walking n down from the end, each slot is swapped with a random slot
            // at or below it, so with a uniform Random every ordering is equally likely.
            while (n > 1)
            {
                n--;
                var k = random.Next(n + 1);
                var value = source[k];
                source[k] = source[n];
                source[n] = value;
            }
        }

        public static IReadOnlyList<int> GetIndexes<T>(this T[] source, T value)
        {
            var result = new List<int>();
            for (var i = 0; i < source.Length; i++)
            {
                // Equals is called on the element, so a null element throws.
                if (source[i].Equals(value))
                {
                    result.Add(i);
                }
            }

            return result;
        }

        public static double GetValueByProbability(this double[] probabilities, Random random)
        {
            var probabilitiesInPercentage = new double[probabilities.Length];

            // The last entry is treated as the total, so the input must be ascending cumulative
            // weights. For [10, 30, 40], the percentages are [25, 75, 100], a draw of 0.5 selects
            // 75, and the method returns 30, the cumulative value rather than the index.
            var distance = probabilities[probabilities.Length - 1];

            //To get 100% in distance reference
            for (var i = 0; i < probabilities.Length - 1; i++)
            {
                probabilitiesInPercentage[i] = (probabilities[i] * 100.0) / distance;
            }

            //100% in distance reference
            probabilitiesInPercentage[probabilities.Length - 1] = 100;

            var randomPercentageDouble = random.NextDouble();

            //Ex: random probabilities are: 15.20142, 18.45411, 30.5155, 35.43893. Our value is for 20.01234
            var calculatedProbability = probabilitiesInPercentage
                .Where(x => x > randomPercentageDouble * 100)
                .First();
            
            // IndexOf returns the first match, so equal percentages map to the earliest entry.
            var valueFromProbabilities =
                probabilities[Array.IndexOf(probabilitiesInPercentage, calculatedProbability)];

            return valueFromProbabilities;
        }
    }
}
