/*
 * Wires the adjacent-chips feature together under the id AdjacentChipsFeatureSetId. The detector
 * decides when the feature runs, the data builder turns the response into chip moves, and the
 * action source animates them. The resource monitor tracks the FlyIcon scene, which is the same
 * path the action source loads its fly-icon templates from.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game487.Slot.AdjacentChips
{
    public class HappyLionCrackItAdjacentChipsFeatureSet : FeatureSetBase
    {
        public override string Id
        {
            get
            {
                return "AdjacentChipsFeatureSetId";
            }
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new HappyLionCrackItAdjacentChipsFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new HappyLionCrackItAdjacentChipsDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new HappyLionCrackItAdjacentChipsFeatureActionSource();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(new[] { "slot/popups/FlyIcon/scene.object" });
        }
    }
}
