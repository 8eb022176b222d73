/*
 * Groups the "wilds added" feature under the id "HappyLionWildsAddedFeatureSetId". Its factory
 * overrides supply the detector, the data builder and the action source. A SimpleResourceMonitor
 * watches the pop-up scene path, which is the same path the action source loads, so that resource
 * is tracked for this feature.
 */
#region <<Compiler directives>>

using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

#endregion

namespace BRITEVEX.Machines.Games.Game487.Slot.WildsAdded
{
    public class HappyLionWildsAddedFeatureSet : FeatureSetBase
    {
        public override string Id
        {
            get { return "HappyLionWildsAddedFeatureSetId"; }
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new HappyLionWildsAddedFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new HappyLionWildsAddedDataBuilder();
        }
        
        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new HappyLionWildsAddedActionSource();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(new[] {"slot/popups/wildAdded/scene.object"});
        }
    }
}
