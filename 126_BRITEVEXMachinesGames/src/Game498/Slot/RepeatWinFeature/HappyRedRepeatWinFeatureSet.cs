/*
 * Repeat-win feature set that passes all its settings to RepeatWinFeatureSet unchanged. It differs
 * from the base only in the data builder it creates, a HappyRedRepeatWinDataBuilder for the same
 * feature id.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin;

namespace BRITEVEX.Machines.Games.Game498.Slot.RepeatWinFeature
{
    internal class HappyRedRepeatWinFeatureSet : RepeatWinFeatureSet
    {
        /// <summary>
        /// Keeps its own copy of the id so that CreateFeatureDataBuilder can hand the builder the
        /// same id the base set was given.
        /// </summary>
        private readonly int _featureId;

        internal HappyRedRepeatWinFeatureSet(int featureId, string featureAssetName, string indicatorStateNamePattern
            , string winAmountNamePattern, int maxRepeatWinVisibleIndicators, string winSoundName)
            : base(featureId, featureAssetName, indicatorStateNamePattern, winAmountNamePattern
                , maxRepeatWinVisibleIndicators, winSoundName)
        {
            _featureId = featureId;
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new HappyRedRepeatWinDataBuilder(_featureId);
        }
    }
}
