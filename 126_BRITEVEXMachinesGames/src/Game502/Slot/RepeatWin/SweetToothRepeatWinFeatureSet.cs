/*
 * Configures the SweetTooth repeat-win feature. The constructor forwards its settings to the base
 * class and keeps its own copies. When the base asks for an action source,
 * CreateFeatureActionSourceBase passes those copies to a new SweetToothRepeatWinActionSource.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game502.Slot.RepeatWin
{
    class SweetToothRepeatWinFeatureSet : RepeatWinFeatureSet
    {
        /// <summary>
        /// These copies exist so that the factory method below can rebuild the action source with
        /// the same settings it was given at construction.
        /// </summary>
        private readonly string _featureAssetName;
        private readonly string _indicatorStateNamePattern;
        private readonly string _winAmountNamePattern;
        private readonly int _maxRepeatWinVisibleIndicators;
        private readonly string _winSoundName;

        internal SweetToothRepeatWinFeatureSet(int featureId, string featureAssetName, string indicatorStateNamePattern, string winAmountNamePattern, int maxRepeatWinVisibleIndicators, string winSoundName) : base(featureId, featureAssetName, indicatorStateNamePattern, winAmountNamePattern, maxRepeatWinVisibleIndicators, winSoundName)
        {
            _featureAssetName = featureAssetName;
            _indicatorStateNamePattern = indicatorStateNamePattern;
            _winAmountNamePattern = winAmountNamePattern;
            _maxRepeatWinVisibleIndicators = maxRepeatWinVisibleIndicators;
            _winSoundName = winSoundName;
        }

        /// <summary>
        /// Creates a new action source on each call, using the stored settings.
        /// </summary>
        protected override FeatureActionSourceBaseCore CreateFeatureActionSourceBase()
        {
            return new SweetToothRepeatWinActionSource(_featureAssetName, _indicatorStateNamePattern, _winAmountNamePattern, _maxRepeatWinVisibleIndicators, _winSoundName);
        }
    }
}
