/*
 * Builds the fast-cash repeat-win feature data for one game field, pricing each cash icon as a
 * base value times a multiplier from SweetToothValuesCalculator. OnInitialize must run first: it
 * captures the start-game response's scatter reel infos that every multiplier lookup needs.
 * CustomCalculateModelDto records the current spin response before delegating to the base, so
 * GetIconBaseValue and the two Create overrides read this spin's data when the base reaches them.
 * The base value is the positive COMBINATIONWINAMOUNT of the RESPIN feature state, falling back to
 * the total bet. The prime coin uses the total multiplier of the new sticky icons, and item values
 * use a per-reel multiplier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Bet;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FastCash;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game502.Slot.FastCashRepeatWin
{
    internal class SweetToothFastCashRepeatWinAmountFeatureDataBuilder : FastCashRepeatWinAmountFeatureDataBuilder
    {
        protected SpinResponseEx PreviousResponse;
        /// <summary>
        /// Written by GetIconBaseValue each time it finds a COMBINATIONWINAMOUNT entry, but never
        /// read back across calls, so an earlier spin's value cannot leak into a later one.
        /// </summary>
        private double iconBaseAverageBet;
        private readonly SweetToothValuesCalculator _valuesCalculator;
        /// <summary>
        /// Null until OnInitialize runs; both Create overrides pass it to the calculator, so they
        /// depend on initialization having happened.
        /// </summary>
        private ScatterBucksReelInfo[] _scatterBucksReelInfos;

        public SweetToothFastCashRepeatWinAmountFeatureDataBuilder(int gameFieldIndex, int[] repeatWinAmountIconIndexes, params int[] fastCashIconIndexes) : base(gameFieldIndex, repeatWinAmountIconIndexes, fastCashIconIndexes)
        {
            _valuesCalculator = new SweetToothValuesCalculator();
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            _scatterBucksReelInfos = featureInitializeContext.StartGameResponse.ScatterBucksReelInfos;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            PreviousResponse = featureContext.PreviousResponse;
            CurrentResponse = featureContext.CurrentResponse;
            return base.CustomCalculateModelDto(featureContext);
        }

        /// <summary>
        /// Example: a RESPIN state with COMBINATIONWINAMOUNT "250" gives 250; an entry of 0 or
        /// below, a missing entry or a missing RESPIN state gives BetManager.TotalBet. A null value
        /// converts to 0 and also falls back, while a non-numeric string makes Convert.ToInt32
        /// throw.
        /// </summary>
        protected override double GetIconBaseValue()
        {
            NreFeatureState st = CurrentResponse.FeatureStates.FirstOrDefault(s => (s.FeatureType == "RESPIN"));
            if (st != null)
            {
                NreNameValueItem cont = st.Values.FirstOrDefault(x => (x.name == "COMBINATIONWINAMOUNT"));
                if (cont != null)
                {
                    var val = Convert.ToInt32(cont.value); 
                    iconBaseAverageBet = val;
                    if (iconBaseAverageBet > 0)
                        return iconBaseAverageBet;
                }
            }
            return BetManager.TotalBet;
        }

        /// <summary>
        /// Example: a base value of 200 and a total sticky-icon multiplier of 7 give a prime coin
        /// of 1400. Unlike item values, a total multiplier of 0 is not raised to 1 here, so the
        /// prime coin becomes 0.
        /// </summary>
        protected override FastCashFeatureModelDto CreateFastCashFeatureDto(double totalWin, List<FastCashFeatureItemInfo> fastCashFeatureItemInfos)
        {
            var respinIcons = _valuesCalculator.ReadNewStickyIconsFromResponse(CurrentResponse);
            var totalmulti = this._valuesCalculator.GetTotalMultiplier(respinIcons, _scatterBucksReelInfos);

            var primeCoin = this.GetIconBaseValue() * totalmulti;

            return new FastCashRepeatWinAmountFeatureModelDto(totalWin, primeCoin, fastCashFeatureItemInfos.ToArray());
        }

        protected override FastCashFeatureItemInfo CreateFastCashItemInfo(IReadOnlyList<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, ReelLinePositionIconInfo icon)
        {
            // Only the first multiplier the calculator returns for this reel and icon is used,
            // truncated to int. First() throws if the sequence is empty.
            var iconMultiplier = (int) _valuesCalculator.GetMultiplier(icon.ReelIndex, icon.IconId, _scatterBucksReelInfos).First();

            // For icon ids 68 and 69, the per-reel multiplier is replaced by the total multiplier
            // of the new sticky icons in the current response.
            if (icon.IconId == 68 || icon.IconId == 69)
            {
                RespinIconsDto[] respinIcons = this._valuesCalculator.ReadNewStickyIconsFromResponse(this.CurrentResponse);
                iconMultiplier = this._valuesCalculator.GetTotalMultiplier(respinIcons, _scatterBucksReelInfos);
            }
            // A zero multiplier becomes 1, so an icon is worth at least the base value. Example:
            // base 200 with multiplier 3 gives 600, and with multiplier 0 gives 200.
            if (Convert.ToInt32(iconMultiplier) == 0)
            {
                iconMultiplier = 1;
            }

            double iconValue = this.GetIconBaseValue() * iconMultiplier;

            return new FastCashFeatureItemInfo(icon.IconId, icon.Position, icon, iconValue);
        }
    }
}
