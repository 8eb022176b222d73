/*
 * Feature set for the repeat-win-amount fast cash feature. It builds one game-specific data
 * builder for each reel engine and wraps them in a multi-engine builder that produces
 * FastCashFeatureModelDto.
 */
namespace BRITEVEX.Machines.Games.Game478.Slot.FastCash.RepeatWinAmount
{
    using System.Collections.Generic;
    using Core.Controllers.Infra;
    using GameNRE.Model;
    using BRITEVEX.Machines.Networking.Model;
    using Machines.Slots.Games.Common.CashSlotComponents.FastCash;
    using Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount;
    using Machines.Slots.Games.Common.Features.Abstract;
    using Machines.Slots.Games.Common.Features.Builders.MultiEngine;
    using Machines.Slots.Games.Common.Features.Dto;
    using Machines.Slots.Games.Common.Features.Dto.FastCash;
    using Machines.Slots.Games.Common.Features.FeatureEvent;

    internal class MightySilverDeluxeFastCashRepeatWinAmountFeatureSet : FastCashRepeatWinAmountFeatureSet
    {
        public MightySilverDeluxeFastCashRepeatWinAmountFeatureSet(
            int reelEngineCount,
            int[] repeatWinAmountIconIndexes,
            params int[] iconIndexes) :
            base(reelEngineCount,
                repeatWinAmountIconIndexes,
                iconIndexes)
        {
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            var datas = new Dictionary<int, FeatureDataBuilderBase>();
            for (var i = 0; i < ReelEngineCount; i++)
            {
                // Keys run from 0 to ReelEngineCount - 1, and each index is also passed as the
                // builder's reelEngineCount argument. Every builder shares the same icon index
                // arrays. With ReelEngineCount 3 the dictionary holds keys 0, 1 and 2; with 0 it
                // stays empty.
                datas.Add(i, new MightySilverDeluxeFastCashRepeatWinAmountFeatureDataBuilder(i, RepeatWinAmountIconIndexes, IconIndexes));
            }

            return new MultiEngineFeatureDataBuilder<FastCashFeatureModelDto>(datas);
        }
    }
}
