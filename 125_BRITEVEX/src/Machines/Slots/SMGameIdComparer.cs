/*
 * Game id comparer that treats ids as equal when they are identical or differ by exactly 11000 or
 * 12000. It hashes ids just above those bases to their offset from the base.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Bind;

namespace BRITEVEX.Machines.Slots
{
    public sealed class SMGameIdComparer : EqualityComparer<int>, ISlotIdComparer
    {
        private readonly HashSet<int> FeaturesBaseId = new HashSet<int>
        {
            11000, //Adventures
            12000, //SlotoClub
        };

        private const int AdventuresBaseId = 11000;
        private const int SlotoClubBaseId = 12000;

        private const int MaxBoundId = 1000;

        public override bool Equals(int x, int y)
        {
            // For example, 5 equals both 11005 and 12005, but 11005 and 12005 differ by 1000 and
            // do not match.
            return (x == y) || IsEquelsWithFeaturesBaseId(x, y);
        }

        private bool IsEquelsWithFeaturesBaseId(int x, int y)
        {
            var diff = Math.Abs(x - y);
            foreach (var featuresBaseId in FeaturesBaseId)
                if (diff == featuresBaseId)
                    return true;
            return false;
        }

        public override int GetHashCode(int gameId)
        {
            foreach (var baseId in FeaturesBaseId)
            {
                var adventureId = gameId - baseId;
                // Only offsets 1 to 999 are folded: 11005 hashes like 5, while 11000 and 13000
                // keep their own value.
                if (adventureId > 0 && adventureId < MaxBoundId)
                {
                    return adventureId.GetHashCode();
                }
            }
            return gameId;
        }
    }
}
