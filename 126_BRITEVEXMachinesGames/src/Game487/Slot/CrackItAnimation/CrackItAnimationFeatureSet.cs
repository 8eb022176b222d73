/*
 * Groups the feature under the id "CrackItAnimationFeatureSetId". Each factory override returns a
 * new detector, data builder, action source or resource monitor.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation
{
    public class CrackItAnimationFeatureSet : FeatureSetBase
    {
        public override string Id
        {
            get { return "CrackItAnimationFeatureSetId"; }
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new CrackItAnimationFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new CrackItAnimationDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new CrackItAnimationActionSource();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // This path is the same string the action source passes to GetResourceReferenceByPath.
            return new SimpleResourceMonitor("slot/popups/ChainReaction/scene.object");
        }

    }
}
