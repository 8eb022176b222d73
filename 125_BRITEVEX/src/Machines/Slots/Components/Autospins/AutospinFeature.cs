/*
 * Decides whether autospins are offered for a game and which counts the player may pick, and
 * passes start and stop requests on to the machine event aggregator. Autospins are offered only
 * when the AutoSpin feature is enabled and the game is not in the dynamic config list
 * autospins:ignore_games. The choices come from autospins:values when that list has exactly five
 * entries, and from built-in defaults otherwise. The until-bonus choice is dropped when the game
 * has no minigame and no external bonus game.
 */
using System;
using System.Linq;
using BRITEVEX.Analytics;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Segmentation.API;
using SF.Common.View;

namespace BRITEVEX.Machines.Slots.Components.Autospins
{
    public class AutospinFeature
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly DynamicConfig.IDynamicConfig _dynamicConfig;
        private readonly IMiniGameFactory _miniGameFactory;
        private readonly RenvatraAnalytics _analytics;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly IOverlayFactory _loadingOverlayFactory;
        private readonly UIFactory _uiFactory;

        /// <summary>
        /// Set by WithParams; it must be set before GetAutospinValues, or that method cannot allow
        /// for an external bonus game.
        /// </summary>
        private bool _hasExternalBonusGame;

        /// <summary>
        /// Used whenever the configured list does not have exactly five entries; with the
        /// until-bonus choice filtered out it leaves 25, 50, 100 and 200.
        /// </summary>
        private readonly AutoSpinValue[] _defultValues = new AutoSpinValue[]
        {
            new AutoSpinValue(25),
            new AutoSpinValue(50),
            new AutoSpinValue(100),
            new AutoSpinValue(200),
            AutoSpinValue.UntilBonus
        };

        public AutospinFeature(IFeatureProvider featureProvider, DynamicConfig.IDynamicConfig dynamicConfig, IMiniGameFactory miniGameFactory, RenvatraAnalytics analytics, MachinesEventAggregator machinesEventAggregator, IOverlayFactory loadingOverlayFactory, UIFactory uiFactory)
        {
            _featureProvider = featureProvider;
            _dynamicConfig = dynamicConfig;
            _miniGameFactory = miniGameFactory;
            _analytics = analytics;
            _machinesEventAggregator = machinesEventAggregator;
            _loadingOverlayFactory = loadingOverlayFactory;
            _uiFactory = uiFactory;
        }

        public void WithParams(bool hasExternalBonusGame)
        {
            _hasExternalBonusGame = hasExternalBonusGame;
        }

        public bool IsAutospinEnable(int gameId)
        {
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.AutoSpin))
            {
                // The list is matched against gameId, so a listed game has autospins off even when
                // the feature is enabled.
                var segmentIds = _dynamicConfig.GetArrayOf<int>("autospins:ignore_games");
                if (segmentIds.Contains(gameId)) return false;

                return true;
            }
            return false;
        }

        public AutoSpinValue[] GetAutospinValues(int gameId)
        {
            var strvalues = _dynamicConfig.GetArrayOf<string>("autospins:values");

            // Any length other than 5 falls back to the defaults, so a partial config list is
            // ignored rather than filled in.
            if (strvalues.Length != 5) return !_miniGameFactory.IsMinigameExists(gameId) && !_hasExternalBonusGame ? _defultValues.Where(v => !v.SpinUntilBonus).ToArray() : _defultValues;

            AutoSpinValue[] values = new AutoSpinValue[5];
            for (int i = 0; i < strvalues.Length; i++)
            {
                int result;
                // Each entry that parses as an integer becomes a fixed count, e.g. "30" gives 30;
                // any other text becomes the until-bonus choice.
                if (int.TryParse(strvalues[i], out result))
                {
                    values[i] = new AutoSpinValue(result);
                }
                else
                {
                    values[i] = AutoSpinValue.UntilBonus;
                }
            }

            // After this filter fewer than five values can be returned, and a list with several
            // until-bonus entries loses all of them.
            if (!_miniGameFactory.IsMinigameExists(gameId) && !_hasExternalBonusGame)
            {
                values = values.Where(v => !v.SpinUntilBonus).ToArray();
            }
            return values;
        }

        public void BeginAutospin(AutoSpinValue value)
        {
            _machinesEventAggregator.BeginAutoSpin.Raise(value);
        }

        public void StopAutospin()
        {
            // EndAutoSpin with true is the user-stop path that AutospinComponent handles; Stop is
            // raised right after it.
            _machinesEventAggregator.EndAutoSpin.Raise(true);
            _machinesEventAggregator.Stop.Raise();
        }
    }
}
