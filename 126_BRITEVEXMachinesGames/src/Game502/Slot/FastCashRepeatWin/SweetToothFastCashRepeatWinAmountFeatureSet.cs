/*
 * Creates one SweetTooth fast-cash repeat-win data builder per reel engine and wraps them all in a
 * single multi-engine builder typed for FastCashFeatureModelDto.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FastCash;

namespace BRITEVEX.Machines.Games.Game502.Slot.FastCashRepeatWin
{
    internal class SweetToothFastCashRepeatWinAmountFeatureSet : FastCashRepeatWinAmountFeatureSet
    {
        public SweetToothFastCashRepeatWinAmountFeatureSet(int reelEngineCount, int[] repeatWinAmountIconIndexes, params int[] iconIndexes)
            : base(reelEngineCount, repeatWinAmountIconIndexes, iconIndexes)
        {
        }

        /// <summary>
        /// Keys run from 0 to ReelEngineCount - 1, and each key is also that builder's game field
        /// index. Every builder gets the same icon index arrays. Example: a count of 2 gives
        /// builders for fields 0 and 1, and a count of 0 gives an empty dictionary.
        /// </summary>
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            var featureDataBuilders = new Dictionary<int, FeatureDataBuilderBase>();
            for (int i = 0; i < ReelEngineCount; i++)
            {
                featureDataBuilders.Add(i, new SweetToothFastCashRepeatWinAmountFeatureDataBuilder(i, RepeatWinAmountIconIndexes, IconIndexes));
            }

            return new MultiEngineFeatureDataBuilder<FastCashFeatureModelDto>(featureDataBuilders);
        }
    }
}
