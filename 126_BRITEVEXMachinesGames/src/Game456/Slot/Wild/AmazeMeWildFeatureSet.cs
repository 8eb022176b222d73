/*
 * Wires up the icon replacement feature: the data builder gets its entries from
 * FeatureTriggerReplaceIconInfoProvider, the action source animates them, and a composite detector
 * decides when the feature applies.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;

namespace BRITEVEX.Machines.Games.Game456.Slot.Wild
{
    public class AmazeMeWildFeatureSet : FeatureSetBase
    {
        public override string Id => "IconReplacementFeature";

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new AmazeMeWildFeatureDataBuilder(
                new FeatureTriggerReplaceIconInfoProvider());
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // Combines a WinReplaceIconsDuringBonus win-type trigger, a not-start-slot check, a
            // free-spins check and an inverted first-free-spin check, so the last of these rejects
            // the first free spin.
            return new CompositeFeatureDetector(
                new FeatureTriggerByWinTypeDetector(FeaturesType.WinReplaceIconsDuringBonus),
                new NotStartSlotFeatureDetector(),
                new IsFreeSpinsFeatureDetector(),
                new InvertDetector(new IsFirstFreeSpinFeatureDetector()));
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new AmazeMeWildFeatureActionSource();
        }
    }
}
