/*
 * Holds the total bet modes. At initialization it reads each TOTAL_BET_MULTIPLIER config trigger
 * into a map from trigger id to the trigger's first multiplier value. If any exist, it picks the
 * starting mode from the multiplier in the start game feature state. The mode changes only in
 * UpdateBetModeMultiplier, which is reached from that start and from UpdateTotalBetMode bus
 * messages; each accepted change publishes the new multiplier. The base total bet is worked out on
 * each read from the bet manager's current total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using Linq.Extras;
using Monosyne.Ext.Utils;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Models;

namespace BRITEVEX.Machines.Slots.Games.Common.TotalBetMode {
    public class TotalBetModeComponent : SlotComponentBase, ITotalBetMode {
        private readonly IStartGameConfig _startGameConfig;
        private readonly BetManager _betManager;

        private Dictionary<int, double> _totalBetModeMultipliers;
        private int _totalBetModeId;

        public int TotalBetModeId => _totalBetModeId;
        /// <summary>
        /// Example: a total bet of 40 in a mode with multiplier 2 gives a base of 20.
        /// </summary>
        public double GetBaseTotalBet => _betManager.TotalBet / _totalBetModeMultipliers[_totalBetModeId];
        public Dictionary<int, double> TotalBetMultipliers => _totalBetModeMultipliers;
        public double TotalBetMultiplier => _totalBetModeMultipliers[TotalBetModeId];

        private readonly IEventBusService _eventBusService;
        public IDisposable _subscriber;

        public TotalBetModeComponent(IStartGameConfig startGameConfig, IEventBusService eventBusService, BetManager betManager) {
            _startGameConfig = startGameConfig;
            _eventBusService = eventBusService;
            _betManager = betManager;
        }

        protected override void OnInitialize() {
            base.OnInitialize();

            InitializeTotalBetMultipliers();

            // With no multipliers, no mode is chosen and no subscription is made, so OnDispose has
            // nothing to dispose.
            if (_totalBetModeMultipliers.IsNullOrEmpty()) {
                return;
            }
            InitializeMultiplierRange();
            _subscriber = _eventBusService.Subscribe<int>("TotalBet", "UpdateTotalBetMode", UpdateBetModeMultiplier);
        }

        protected override void OnDispose() {
            _subscriber?.Dispose();
            base.OnDispose();
        }

        private int GetTotalBetModeIdByMultiplier(double multiplier) {
            var index = -1;
            if (!_totalBetModeMultipliers.IsNullOrEmpty() && _totalBetModeMultipliers.ContainsValue(multiplier)) {
                // If several modes share a multiplier, the first pair the dictionary yields wins;
                // with no match the result stays -1, which UpdateBetModeMultiplier ignores.
                index = _totalBetModeMultipliers.FirstOrDefault(m => m.Value.Equals(multiplier)).Key;
            }
            return index;
        }

        private void InitializeTotalBetMultipliers() {
            _totalBetModeMultipliers = new Dictionary<int, double>();

            var configTriggers = _startGameConfig.ConfigTriggers;
            foreach (int i in configTriggers.ByTriggerType("TOTAL_BET_MULTIPLIER")
                    .Select(f => f.TriggerId)) {
                _totalBetModeMultipliers[i] =
                    configTriggers.ByTrigger("TOTAL_BET_MULTIPLIER", i).GetMultiplierValues().FirstOrDefault();
            }
        }

        private void InitializeMultiplierRange() {
            var totalBetMultiplier = StartGameResponse.FeatureStates
                .ByFeatureType("TOTAL_BET_MULTIPLIER")
                .FirstOrDefault()
                .GetFeatureStateValue<double>("TOTAL_BET_MULTIPLIER", Convert.ToDouble);

            // A feature state multiplier of 0 falls back to the multiplier stored under mode id 0;
            // a state value of 2 picks the mode whose multiplier is 2.
            int betModeId = GetTotalBetModeIdByMultiplier(totalBetMultiplier == 0 ? _totalBetModeMultipliers[0] : totalBetMultiplier);
            UpdateBetModeMultiplier(betModeId);
        }

        private void UpdateBetModeMultiplier(int modeId) {
            // An unknown id keeps the current mode and publishes nothing.
            if (!_totalBetModeMultipliers.ContainsKey(modeId)) {
                return;
            }
            _totalBetModeId = modeId;
            _eventBusService.Publish("TotalBet", "TotalBetMultiplierUpdated", _totalBetModeMultipliers[_totalBetModeId]);
        }
    }
}
