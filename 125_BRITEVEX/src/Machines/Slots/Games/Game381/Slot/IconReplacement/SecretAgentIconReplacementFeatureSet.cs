/*
 * Defines the "IconReplacementFeature" feature from a set of reel icon infos. Detection combines
 * icon presence, a nudge mini-bonus trigger, a free-spins check and a not-start-slot check, and
 * data comes from the feature trigger's replacement info.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.IconReplacement
{
    public class SecretAgentIconReplacementFeatureSet : FeatureSetBase
    {
        /// <summary>
        /// Used only by the detector, reduced to unique icon indices, and the data builder does not
        /// receive it.
        /// </summary>
        private readonly Common.Features.Dto.Icons.ReelIconInfo[] _iconIndexes;

        public override string Id
        {
            get { return "IconReplacementFeature"; }
        }

        public SecretAgentIconReplacementFeatureSet(Common.Features.Dto.Icons.ReelIconInfo[] iconIndexes)
        {
            _iconIndexes = iconIndexes;
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // No ConditionMode is passed, so the composite uses its own default for combining the
            // four detectors. The same four detectors appear in the nudging-wild feature set.
            return new CompositeFeatureDetector(
                new ReelsIconIndexFeatureDetector(_iconIndexes.ToUniqueIconIndices()),
                new FeatureTriggerByWinTypeDetector(GameNRE.Model.FeaturesType.MINI_BONUS_GAME_NUDGE),
                new IsFreeSpinsFeatureDetector(),
                new NotStartSlotFeatureDetector()
                );
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            // Replacement icons come from the feature trigger provider, not from the constructor's
            // icon list.
            return new IconReplacementFeatureDataBuilder(
                new FeatureTriggerReplaceIconInfoProvider()
                    );
        }
    }
}
