/*
 * Defines the "NudgingWildFeature" feature, the Id the end-spin handler checks before enabling
 * panels. It uses the same four detectors as the icon-replacement feature. The nudging popup
 * resource path is shared by the resource monitor and the action source.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NudgingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.Nudging
{
    public class SecretAgentNudgingWildFeatureSet : FeatureSetBase
    {
        /// <summary>
        /// Used both as unique indices for detection and, in full, for building the nudging data.
        /// </summary>
        private readonly Common.Features.Dto.Icons.ReelIconInfo[] _iconIndexes;

        public SecretAgentNudgingWildFeatureSet(Common.Features.Dto.Icons.ReelIconInfo[] iconIndexes)
        {
            _iconIndexes = iconIndexes;
        }

        public override string Id
        {
            get { return "NudgingWildFeature"; }
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // No ConditionMode is given, so the composite's default decides how the four checks
            // combine.
            return new CompositeFeatureDetector(
                new ReelsIconIndexFeatureDetector(_iconIndexes.ToUniqueIconIndices()), 
                new FeatureTriggerByWinTypeDetector(GameNRE.Model.FeaturesType.MINI_BONUS_GAME_NUDGE), 
                new IsFreeSpinsFeatureDetector(), 
                new NotStartSlotFeatureDetector()
                );
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            // Unlike icon replacement, the builder receives the full icon info list plus a
            // view-reel provider that accounts for icon replacement.
            return new NudgingWildFeatureDataBuilder(
                    _iconIndexes,
                    new NudgingViewReelWithIconReplacementProvider()
                    );
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor("slot/popups/nudging/scene.object");
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            // "wild_{0}" is a format pattern with one placeholder, and the path matches the
            // monitored resource.
            return new SecretAgentNudgingWildFeatureActionSource("slot/popups/nudging/scene.object", "wild_{0}");
        }
    }
}
