/*
 * Registers the respin feature under the id "Respin". It gives the base feature set a new
 * detector, data builder and action source from each factory call. It also gives a simple resource
 * monitor over the respin and lock-reel popup scene objects.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game444.Slot.Respin
{
    internal class MyDearPuppyRespinFeatureSet : FeatureSetBase
    {
        public override string Id
        {
            get { return "Respin"; }
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new MyDearPuppyRespinsFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new MyDearPuppyRespinFeatureDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new MyDearPuppyRespinFeatureActionSource();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(
                "slot/popups/respin/scene.object",
                "slot/popups/lockReel/scene.object");
        }
    }
}
