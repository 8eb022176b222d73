/*
 * Defines the chain reaction feature under the id "ChainReactionFeatureSetId", which the respin
 * animation component uses for its chain reaction steps. It links the detector, data builder and
 * action source with a resource monitor for the chain reaction popup scene.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game487.Slot.ChainReaction
{
    public class HappyLionCrackItChainReactionFeatureSet : FeatureSetBase
    {
        public override string Id { get { return "ChainReactionFeatureSetId"; } }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new HappyLionCrackItChainReactionFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new HappyLionCrackItChainReactionDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new HappyLionCrackItChainReactionFeatureActionSource();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // Monitors one scene path, the chain reaction popup scene object.
            return new SimpleResourceMonitor("slot/popups/ChainReaction/scene.object");
        }
    }
}
