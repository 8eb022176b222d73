/*
 * Specializes the cash-slot fake-reel icon enumerator for this game. It decides which icons are
 * kept, fills fake reels with random picks from a configured list and writes chip values onto cash
 * icons as base value times multiplier. The base value is the latest positive coin value received
 * on the configured topic, or the total bet when there is none. Icons listed in
 * ChipsIdsWithTotalMultipliers use a total multiplier over the current response's new sticky
 * icons, and other icons use the first single multiplier from the values calculator.
 * AddConfiguration must be called before OnInitialize, which reads the configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using Monosyne.Ext.Utils;
using ReelsEngine;
using BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab;
using BRITEVEX.Machines.Games.Game502.Slot.Dto;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using XLog;

namespace BRITEVEX.Machines.Games.Game502.Slot.FakeReels
{
    using TextHelpers = Monosyne.Ext.Utils.TextHelpers;
    internal class SweetToothRepeatWinAmountMultiEngineIconEnumeratorComponent : CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent
    {
        private readonly SweetToothValuesCalculator _valuesCalculator;
        private readonly MultiEngineIconModelComponent _iconModelComponent;
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private ScatterBucksReelInfo[] _scatterBucksReelInfos;
        private readonly RangeFormatContainer _simpleRangeFormatContainer;
        /// <summary>
        /// Stays 0 until a coin value arrives; zero or negative values fall back to the total bet.
        /// </summary>
        private double _coinValue;
        private int _defaultReelId;

        private static readonly Logger Logger = LogManager.Default.GetLogger("SweetToothRepeatWinAmountMultiEngineIconEnumeratorComponent", null);
        private ISlotComponents502Configuration _configuration;

        public SweetToothRepeatWinAmountMultiEngineIconEnumeratorComponent(Monosyne.Game game, MultiEngineReelConfigComponent configComponent, MultiEngineResponseHolderComponent responseHolder, BetManager betManager, MultiEngineIconModelComponent iconModelComponent, MultiEngineIconRenderObjectComponent iconRenderObjectComponent, ICompositeTotalBet totalBetComponent, IEventBusService eventBusService)
            : base(game, configComponent, responseHolder, betManager, iconModelComponent, iconRenderObjectComponent, totalBetComponent)
        {
            _iconModelComponent = iconModelComponent;
            // This short-range formatter is used only for the respin text fix.
            _simpleRangeFormatContainer = new ShortRangeFormatContainer();
            _eventBusService = eventBusService;
            _valuesCalculator = new SweetToothValuesCalculator();
        }

        public void AddConfiguration(ISlotComponents502Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The subscription is kept in _subscriptions, which OnDispose disposes and clears.
            _subscriptions.Add(_eventBusService.Subscribe<double>(_configuration.SweetToothCoinValueTopic, _configuration.SweetToothCoinValueEvent, UpdateChipValue));
            // The reel infos are read once at initialize, so all later multiplier lookups use this
            // snapshot.
            _scatterBucksReelInfos = StartGameResponse.ScatterBucksReelInfos;
            SetRangeFormatContainer(new ShortRangeFormatContainer());
        }

        protected override int GetIconToReplace(int engineIndex, int iconId)
        {
            // A silver sticky icon is kept as is while the accumulated prize pool at index 2 is
            // below 1, for example 0.5. At 1.0 or more, or for any other icon, the base rule
            // decides.
            if (CurrentResponse.Progressive.GetProgressAccumulatedPrizePool(2) < 1d && _configuration.SilverStickyIconIds.Contains(iconId))
            {
                return iconId;
            }
            return base.GetIconToReplace(engineIndex, iconId);
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, IReelsConfig reelsConfig)
        {
            // Every generated symbol is a random entry of RegularSpinTargetIconReplace, whatever
            // the lambda argument; reel generation rules are turned off.
            SymbolEnumerator symbolEnumerator = new SymbolEnumerator(reelsConfig.ReelCount, reelsConfig.LineCount, ConfigComponent.SlotsParams[engineIndex].Symbols, _ => _configuration.RegularSpinTargetIconReplace[Game.Random.Next(0, _configuration.RegularSpinTargetIconReplace.Length)], useReelGenerationRules: false);
            return symbolEnumerator;
        }

        protected override void FixFastCashIconsOnRespin(double betFromLastSpinResponse)
        {
            // The independent reels mode id selects both the reel count and the icon model set
            // that are updated.
            int independentReelsModeId = CashReelsModeIdSelector.GetIndependentReelsModeId(CurrentResponse);
            int reelCount = GetReelCount(independentReelsModeId);
            for (int i = 0; i < reelCount; i++)
            {
                for (int j = 0; j < CashSlotsContext.FastCashIconIndexes.Length; j++)
                {
                    int iconId = CashSlotsContext.FastCashIconIndexes[j];
                    var iconName = _iconModelComponent.IconModels[independentReelsModeId].Icon(i, iconId).Children[0];
                    double multiplier = GetMultiplier(i, iconId);
                    double iconBaseValue = GetIconBaseValue();
                    // Example: a base value of 2.0 and a multiplier of 5 write "10" in the short
                    // range format.
                    double formatValue = iconBaseValue * multiplier;
                    TextHelpers.ChangeText(iconName.Parent, _simpleRangeFormatContainer.Format(formatValue));
                    Logger.Log(LogLevel.Info, $"Chips value in FixFastCashIconsOnRespin(), IconId = {iconId}; Icon value = {formatValue}; AverageBet = {iconBaseValue}; Multiplier = {multiplier}");
                }
            }
        }

        protected override void OnStopGeneralRespin(SpinResponseEx spinResponse)
        {
            // Before a free spin the fake reels switch to their free variant, and the base
            // stop-respin handling is skipped.
            if (spinResponse.Spin.NextSpinWillBeFreeSpin)
            {
                ChangeFakeReelsToFree(spinResponse);
            }
            else
            {
                base.OnStopGeneralRespin(spinResponse);
            }
        }

        protected override void UpdateFakeIconText(int engineIndex, int reelIndex, int iconId)
        {
            // Nothing is written while the icon models have not been created.
            if (_iconModelComponent.IconModels != null)
            {
                double multiplier = GetMultiplier(reelIndex, iconId);
                double iconBaseValue = GetIconBaseValue();
                double formatValue = iconBaseValue * multiplier;
                SetIconText(_iconModelComponent.IconModels[engineIndex], reelIndex, iconId, formatValue);
                Logger.Log(LogLevel.Info, $"Chips value in UpdateFakeIconText(), IconId = {iconId}; Icon value = {formatValue}; AverageBet = {iconBaseValue}; Multiplier = {multiplier}");
            }
        }

        protected override double GetIconBaseValue()
        {
            // Example: a coin value of 0.75 gives 0.75, and a coin value of 0 gives
            // BetManager.TotalBet.
            if (_coinValue > 0)
            {
                return _coinValue;
            }
            return BetManager.TotalBet;
        }

        protected override double GetFixedFastCashIconValue(SpinResponseEx spinResponse)
        {
            // The fixed fast-cash value ignores the response and equals the current base value.
            return GetIconBaseValue();
        }

        protected override double GetMultiplier(int reelId, int iconId)
        {
            double multiplier;
            // Membership in ChipsIdsWithTotalMultipliers chooses between the total multiplier and
            // the single multiplier.
            if (_configuration.ChipsIdsWithTotalMultipliers.Contains(iconId))
            {
                multiplier = CalculateTotalMultiplier();
            }
            else
            {
                multiplier = CalculateSingleMultiplier(_defaultReelId, iconId);
            }
            return multiplier;
        }

        protected override void OnDispose()
        {
            // The base is disposed first; clearing the list afterwards means a repeated dispose
            // iterates nothing.
            base.OnDispose();
            foreach (IDisposable item in _subscriptions)
            {
                item.Dispose();
            }
            _subscriptions.Clear();
        }

        private void UpdateChipValue(double averageBet)
        {
            // Only later text updates use the new value; texts already shown are not rewritten
            // here.
            _coinValue = averageBet;
        }

        private int CalculateTotalMultiplier()
        {
            RespinIconsDto[] array = _valuesCalculator.ReadNewStickyIconsFromResponse(CurrentResponse);
            // The total multiplier is computed from the current response's new sticky icons
            // against the reel-info snapshot.
            return _valuesCalculator.GetTotalMultiplier(array, _scatterBucksReelInfos);
        }

        private double CalculateSingleMultiplier(int reelIndex, int iconId)
        {
            // First() throws InvalidOperationException if the calculator returns no multipliers.
            return _valuesCalculator.GetMultiplier(reelIndex, iconId, _scatterBucksReelInfos).First();
        }
    }
}
