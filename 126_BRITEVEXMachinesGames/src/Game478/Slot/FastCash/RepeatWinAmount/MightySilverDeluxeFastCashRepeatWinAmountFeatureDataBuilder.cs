/*
 * Per-engine builder for the repeat-win-amount fast cash feature. It fixes the icon base value at
 * 1 and supplies a single multiplier taken from a progressive's accumulated prize pool.
 * CustomCalculateModelDto stores the previous and current responses before it hands off to the
 * base calculation. GetMultipliers reads those stored fields, so it depends on that call having
 * run first.
 */
namespace BRITEVEX.Machines.Games.Game478.Slot.FastCash.RepeatWinAmount
{
    using System.Collections.Generic;
    using GameNRE.Model;
    using BRITEVEX.Machines.Networking.Model;
    using Machines.Slots.Games.Common.CashSlotComponents.FastCash;
    using Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount;
    using Machines.Slots.Games.Common.Features.Dto;
    using Machines.Slots.Games.Common.Features.FeatureEvent;

    internal class MightySilverDeluxeFastCashRepeatWinAmountFeatureDataBuilder : FastCashRepeatWinAmountFeatureDataBuilder
    {
        protected SpinResponseEx PreviousResponse;

        public MightySilverDeluxeFastCashRepeatWinAmountFeatureDataBuilder(int reelEngineCount, int[] repeatWinAmountIconIndexes, params int[] iconIndexes)
            : base(reelEngineCount, repeatWinAmountIconIndexes, iconIndexes)
        {
        }

        protected override double GetIconBaseValue()
        {
            return 1;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            // The previous response is kept because GetMultipliers may read its prize pool instead
            // of the current one.
            this.PreviousResponse = featureContext.PreviousResponse;
            this.CurrentResponse = featureContext.CurrentResponse;
            return base.CustomCalculateModelDto(featureContext);
        }

        protected override IReadOnlyList<double> GetMultipliers(int reelId, int iconId)
        {
            var prize = this.CurrentResponse.Progressive.GetProgressAccumulatedPrizePool(MightySilverDeluxeConstants.MultiplierPrizePoolProgressiveId);
            // When the current spin has a positive win, the previous response's pool is used. For
            // example, WinAmount 5 picks the previous pool, while WinAmount 0 keeps the current
            // pool.
            if (this.CurrentResponse.WinAmount > 0)
            {
               prize = this.PreviousResponse.Progressive.GetProgressAccumulatedPrizePool(MightySilverDeluxeConstants.MultiplierPrizePoolProgressiveId);
            }

            return new List<double>{ prize }.AsReadOnly();
        }
    }
}
