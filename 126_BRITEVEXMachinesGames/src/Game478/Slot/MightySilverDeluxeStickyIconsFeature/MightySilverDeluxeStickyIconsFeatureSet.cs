/*
 * Wires the sticky-icon feature under a fixed id from the default detector, the sticky-icon data
 * builder and the action source that redraws those icons on the reels.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;

namespace BRITEVEX.Machines.Games.Game478.Slot.MightySilverDeluxeStickyIconsFeature
{
    public class MightySilverDeluxeStickyIconsFeatureSet : FeatureSetBase
    {
        public override string Id => "MightySilverDeluxeStickyIconFeatureId";

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new DefaultFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new MightySilverDeluxeStickyIconDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new MightySilverDeluxeStickyIconsActionSource();
        }
    }
}
