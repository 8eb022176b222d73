/*
 * Serves saga settings of two kinds. Two feature flags are read from the feature provider on every
 * access. Two per-user booleans record whether the streak prize tooltips were shown, kept as user
 * setting properties that default to false. The Make methods only ever set these booleans to true,
 * and nothing here sets them back.
 */
using SF.Common;
using SF.Common.Settings;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Saga.Settings
{
    public class SagaSettings : ISagaSettings
    {
        private const string ShowPrizesTooltipShownSettingName = "SagaStreakShowPrizesTooltipShown";
        private const string ShowNextPrizeTooltipShownSettingName = "SagaStreakShowNextPrizeTooltipShown";
        /// <summary>
        /// Both property objects are fetched once in the constructor and then read and written
        /// through Value.
        /// </summary>
        private readonly SettingProperty<bool> _sagaStreakShowPrizesTooltipShown;
        private readonly SettingProperty<bool> _sagaStreakShowNextPrizeTooltipShown;
        private readonly IFeatureProvider _featureProvider;

        public SagaSettings(IFeatureProvider featureProvider, IUserSettingsProvider provider)
        {
            _featureProvider = featureProvider;
            _sagaStreakShowPrizesTooltipShown = provider.GetProperty(ShowPrizesTooltipShownSettingName, false);
            _sagaStreakShowNextPrizeTooltipShown = provider.GetProperty(ShowNextPrizeTooltipShownSettingName, false);
        }

        /// <summary>
        /// Not cached, so a change in the enabled features shows on the next read.
        /// </summary>
        public bool IsOnlyIslandsFlow => _featureProvider.IsFeatureIdEnabled(GameFeatureString.SagaOnlyIslands);
        public bool IsTimerVisible => _featureProvider.IsFeatureIdEnabled(GameFeatureString.SagaLobbyTimer);
        public bool SagaStreakShowPrizesTooltipShown => _sagaStreakShowPrizesTooltipShown.Value;
        public bool SagaStreakShowNextPrizeTooltipShown => _sagaStreakShowNextPrizeTooltipShown.Value;

        public void MakeShowPrizesTooltipShown()
        {
            // One-way mark. Repeat calls leave it true.
            _sagaStreakShowPrizesTooltipShown.Value = true;
        }

        public void MakeShowNextPrizeTooltipShown()
        {
            _sagaStreakShowNextPrizeTooltipShown.Value = true;
        }
    }
}
