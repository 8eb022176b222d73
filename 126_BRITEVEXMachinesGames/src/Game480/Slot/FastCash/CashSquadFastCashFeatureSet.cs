/*
 * Builds the fast cash feature data for every reel engine by giving each engine its own
 * CashSlotFastCashFeatureDataBuilder and combining them in one MultiEngineFeatureDataBuilder.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.FastCash
{
    using System.Collections.Generic;
    using Slots.Games.Common.CashSlotComponents.FastCash;
    using Slots.Games.Common.Features.Abstract;
    using Slots.Games.Common.Features.Builders.MultiEngine;
    using Slots.Games.Common.Features.Dto.FastCash;

    public class CashSquadFastCashFeatureSet : CashSlotFastCashFeatureSet
    {
        public CashSquadFastCashFeatureSet(int reelEngineCount, params int[] iconIndexes)
            : base(reelEngineCount, iconIndexes)
        {
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            var featureDataBuilders = new Dictionary<int, FeatureDataBuilderBase>();
            // Engine indexes run from 0 to ReelEngineCount - 1 and serve as dictionary keys, so a
            // count of 3 gives builders for 0, 1 and 2, and a count of 0 leaves the dictionary
            // empty. Every builder gets the same IconIndexes.
            for (int reelEngineIndex = 0; reelEngineIndex < this.ReelEngineCount; reelEngineIndex++)
            {
                featureDataBuilders.Add(reelEngineIndex, new CashSlotFastCashFeatureDataBuilder(reelEngineIndex, this.IconIndexes));
            }

            return new MultiEngineFeatureDataBuilder<FastCashFeatureModelDto>(featureDataBuilders);
        }
    }
}
