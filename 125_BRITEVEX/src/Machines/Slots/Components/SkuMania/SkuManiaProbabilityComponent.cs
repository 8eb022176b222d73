/*
 * Turns the current total bet and the latest SkuMania configuration into icon data and publishes
 * it on the event bus. Configuration updates and bet changes both call UpdateProbability. That
 * method selects the fake reels probability set for the bet's band and computes a progress value
 * from the bet's position in the bet ladder. The progress value splits MaxProgressValue into a
 * below-low segment, a median segment and an above-high segment.
 */
namespace BRITEVEX.Machines.Slots.Components.SkuMania
{
    using Contracts;
    using Ext;
    using global::EventBus;
    using global::EventBus.Events.Data;
    using global::EventBus.Serializable;
    using Monosyne.Ext;
    using Scene.V3;
    using SF.Common.Utils;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Utils;
    using XLog;

    public class SkuManiaProbabilityComponent : SlotComponentBase
    {
        private readonly IBetManager _betManager;
        private readonly IEventBusService _eventBusService;
        private readonly ISkuManiaActivation _skuManiaActivation;
        private readonly Logger _log = LogManager.Default.GetLogger(nameof(SkuManiaProbabilityComponent));

        private SkuManiaConfigurationDto _skuManiaConfiguration;

        private double _currentTotalBet;

        /// <summary>
        /// Share of progress given to each outer segment; the median segment gets MaxProgressValue
        /// - 2 * OutOfMedianRange, which is 0.8 with the defaults.
        /// </summary>
        public float OutOfMedianRange = 0.1f;
        public float MaxProgressValue = 1f;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public SkuManiaProbabilityComponent(IBetManager betManager, IEventBusService eventBusService, ISkuManiaActivation skuManiaActivation)
        {
            _betManager = betManager;
            _eventBusService = eventBusService;
            _skuManiaActivation = skuManiaActivation;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            if (_skuManiaActivation.IsEnabled)
            {
                _subscriptions.Add(_eventBusService.Subscribe<double>("BRITEVEX.Machines:MachinesActivity", "TotalBetChanged", OnBetChanged));
                _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SkuManiaConfigurationDto>("BRITEVEX.Machines.SkuMania", "SkuManiaConfigurationUpdated", OnConfigurationUpdated));
                _skuManiaActivation.Disabled += DisableSkuMania;
            }
        }

        private void DisableSkuMania()
        {
            _skuManiaActivation.Disabled -= DisableSkuMania;
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        private void OnConfigurationUpdated(SkuManiaConfigurationDto dto)
        {
            _skuManiaConfiguration = dto;
            _currentTotalBet = _betManager.TotalBet;
            // Reads the bet directly, because a configuration can arrive without a bet change, and
            // marks the data as configuration-driven.
            UpdateProbability(_skuManiaConfiguration, _betManager.TotalBet, true);
        }

        protected override void OnDispose()
        {
            _skuManiaActivation.Disabled -= DisableSkuMania;
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        private void OnBetChanged(double totalBet)
        {
            // Ignores changes within 0.01 of the last bet and changes during freespins or respins.
            // A skipped bet is not stored, so the next change is compared against the older bet.
            if (_currentTotalBet.IsEqual(totalBet, 0.01) || GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsAnyRespin)
                return;

            _currentTotalBet = totalBet;

            UpdateProbability(_skuManiaConfiguration, totalBet);
        }

        private void UpdateProbability(SkuManiaConfigurationDto configuration, double totalBet, bool updatedByConfiguration = false)
        {
            // Bet changes that arrive before the first configuration end here with an error log.
            if (configuration == null)
            {
                _log.Error($"Configuration of sku mania is null and update probability cannot be proceeded!");
                return;
            }


                var probabilities = CalculateFakeReelsProbability(totalBet, configuration);
                var upperRange = _betManager.MaxTotalBet;

                // Clamps the high bet to the largest available bet; for example, HighBet 500 with
                // MaxTotalBet 300 uses 300. CalculateFakeReelsProbability still uses the unclamped
                // HighBet.
                var upperValue = configuration.HighBet > upperRange ? upperRange : configuration.HighBet;

                var progressBetValue = CalculateProgressValue(configuration.LowBet, upperValue, totalBet);

                var updateIconProbabilityData = new SkuManiaUpdateIconProbabilityDto
                {
                    FakeReelsProbability = probabilities,
                    MaxProgressBetValue = MaxProgressValue,
                    MinProgressBetValue = 0,
                    CurrentProgressBetValue = progressBetValue,
                    UpdatedByConfiguration = updatedByConfiguration,
                };

                _eventBusService.SerializeAndPublish("BRITEVEX.Machines.SkuMania", "SkuManiaUpdateIconProbability", updateIconProbabilityData);
        }

        /// <summary>
        /// Example with ladder {1,2,5,10,20}, low 2, high 10 and bet 5: the low segment gives 0.1,
        /// the median gives 0.8/3*1 ≈ 0.267 (bets 2, 5 and 10 are in range and one of them is below
        /// 5), and the high segment gives 0, for a total of ≈ 0.367.
        /// </summary>
        private float CalculateProgressValue(double lowBet, double highBet, double currentBet)
        {
            var lowBetChangeValue = CalculateLowBetRangeValue(currentBet, lowBet);
            var medianBetChangeValue = CalculateMedianBetChangeValue(currentBet, lowBet, highBet);
            var highBetChangeValue = CalculateHighBetChangeValue(currentBet, highBet);

            return lowBetChangeValue + medianBetChangeValue + highBetChangeValue;
        }

        private float CalculateLowBetRangeValue(double currentBet, double lowBet)
        {
            var lowBetRangeTotalBets = _betManager.TotalBets.Count(b => b < lowBet);

            if (currentBet > lowBet || lowBetRangeTotalBets == 0)
                return OutOfMedianRange;

            // Scales by the ladder bets below the current bet; with ladder {1,2,...} and low 2, a
            // bet of 1 gives 0 and a bet of 2 gives 0.1.
            return (OutOfMedianRange / lowBetRangeTotalBets) * _betManager.TotalBets.Count(b => b < currentBet);
        }

        private float CalculateMedianBetChangeValue(double currentBet, double lowBet, double highBet)
        {
            var medianBetMaxMulty = MaxProgressValue - (OutOfMedianRange * 2);

            var medianTotalBets = _betManager.TotalBets.Count(b => b >= lowBet && b <= highBet);

            if (currentBet >= highBet || medianTotalBets == 0)
                return medianBetMaxMulty;

            if (currentBet <= lowBet)
                return 0;

            return (medianBetMaxMulty / medianTotalBets) * _betManager.TotalBets.Count(b => b >= lowBet && b < currentBet);
        }

        private float CalculateHighBetChangeValue(double currentBet, double highBet)
        {
            var highBetTotalBets = _betManager.TotalBets.Count(b => b >= highBet);

            if (currentBet < highBet || highBetTotalBets == 0)
                return 0;

            // With ladder {...,10,20} and high 10, a bet of 10 gives 0.05 and a bet of 20 gives
            // 0.1, so the maximum bet reaches a total of 1.0.
            return (OutOfMedianRange / highBetTotalBets) * _betManager.TotalBets.Count(b => b >= highBet && b <= currentBet);
        }

        private float[] CalculateFakeReelsProbability(double totalBet, SkuManiaConfigurationDto configuration)
        {
            // Splits [LowBet, HighBet] into equal bands, one per probability entry; for example,
            // low 2, high 10 and 4 entries give a width of 2, so bet 5 maps to (5-2)/2 = 1.5,
            // which truncates to 1.
            var range = (configuration.HighBet - configuration.LowBet) / configuration.FakeReelsProbabilities.Length;

            var currentRangeIndex = (int)((totalBet - configuration.LowBet) / range);

            if (currentRangeIndex < 0) currentRangeIndex = 0;
            if (currentRangeIndex >= configuration.FakeReelsProbabilities.Length) currentRangeIndex = configuration.FakeReelsProbabilities.Length - 1;

            // First throws if no entry carries the computed RangeIndex.
            return configuration.FakeReelsProbabilities.First(p => p.RangeIndex == currentRangeIndex).Probabilities;
        }
    }
}
