/*
 * Derives Joburg view values from a response's combinations: the multiplier slots for the next
 * round, and the ids of the walk-away and clown combinations. The builders call these with the
 * same combinations array they parsed.
 */
using System;
using System.Linq;

namespace ArtEngine.Platform.Builder.JoburgBonus
{
    public class JoburgUtils
    {
        internal static Multiplier[] GetMultipliersForRound(JoburgCombination[] combinations, JoburgPrizes info, int maxMultiplierByRound)
        {
            // Slots 0 to max-1 hold paid combinations and slot max holds the clown, so the array
            // has max+1 entries.
            var multipliers = new Multiplier[maxMultiplierByRound + 1];
            // The clown is the first combination with an END_GAME reward whose value is 0.
            var clownId = combinations.First(c => c.Rewards.Any(r => r.Type == "END_GAME" && r.Value == 0)).CombinationId;
            var m0 = new Multiplier {Id = maxMultiplierByRound, Value = 0, CombinationIdId = clownId};
            m0.State = info.SimpleValues.NextCombinations.Contains(clownId) ? "default" : "dim";
            multipliers[maxMultiplierByRound] = m0;
            // A combination counts as paid when every reward value is above 0. The query is lazy
            // and runs again for each Contains below.
            var allPayedCombinationId = combinations.Where(c => c.Rewards.All(r => r.Value > 0)).Select(c => c.CombinationId);
            var multCombIds = info.SimpleValues.NextCombinations.Where(v => allPayedCombinationId.Contains(v)).ToList();
            // Take max 3, NextCombinations [5, 2, 9], and paid combinations 5 and 9 with first
            // rewards 2 and 10. The slots become comb 5 value 2, comb 9 value 10, comb -1 value -1
            // dim, and then the clown with value 0.
            for (var i = 0; i < maxMultiplierByRound; i++)
            {
                var combinationId = i < multCombIds.Count ? multCombIds[i] : -1;
                var value = combinationId >= 0 ? combinations.First(c => c.CombinationId == combinationId).Rewards.First().Value : -1;
                multipliers[i] = new Multiplier {Id = i, Value = value, State = value > 0 ? "default" : "dim", CombinationIdId = combinationId};
            }

            return multipliers;
        }

        /// <summary>
        /// Returns the first combination with any VALUE_MODIFIER reward; First throws
        /// InvalidOperationException if none has one.
        /// </summary>
        internal static int WalkAwayId(JoburgCombination[] combinations)
        {
            return combinations.First(c => c.Rewards.Any(r => r.Type == "VALUE_MODIFIER")).CombinationId;
        }

        /// <summary>
        /// Like the selection in GetMultipliersForRound, this one requires a value of 0.
        /// </summary>
        internal static int ClownId(JoburgCombination[] combinations)
        {
            return combinations.First(c => c.Rewards.Any(r => r.Type == "END_GAME" && r.Value == 0)).CombinationId;
        }
    }
}
