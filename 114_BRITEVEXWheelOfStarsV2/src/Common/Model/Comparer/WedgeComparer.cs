using System;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using System.Collections.Generic;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.Comparer
{
    /// <summary>
    /// Wedges count as equal when multiplier, reward count and backend index match; reward contents
    /// are not compared.
    /// </summary>
    public class WedgeComparer : IEqualityComparer<WedgeModel>
    {
        public bool Equals(WedgeModel x, WedgeModel y)
        {
            // Null is never equal, not even to another null.
            if (x == null || y == null) return false;
            if (ReferenceEquals(x, y)) return true;

            //Compare multiplier
            if (Math.Abs(x.Multiplier - y.Multiplier) > 0.01) return false;

            //Compare Length of Rewards (assumption: Rewards won't be the same if they have different lengths)
            if (x.Rewards.Length != y.Rewards.Length) return false;

            //Compare BackendIndex
            if (x.BackendIndex != y.BackendIndex) return false;

            return true;
        }

        /// <summary>
        /// Hashing uses the reward count and backend index that Equals compares; the multiplier is left out
        /// because Equals matches it within a tolerance.
        /// </summary>
        public int GetHashCode(WedgeModel obj)
        {
            unchecked
            {
                return (obj.Rewards.Length * 397) ^ obj.BackendIndex.GetHashCode();
            }
        }
    }
}
