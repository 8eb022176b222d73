/*
 * Wires the jackpot-icons feature under "JackpotIconsFeatureSetId": a detector that fires when
 * jackpot icons are present, a builder that collects them, an action source that writes the total
 * bet on them, and a monitor for the icons object. Each factory method returns a new instance per
 * call.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game487.Slot.JackpotIcons
{
    public class HappyLionCrackItJackpotIconsFeatureSet : FeatureSetBase
    {
        public override string Id => "JackpotIconsFeatureSetId";

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new HappyLionCrackItJackpotIconsFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new HappyLionCrackItJackpotIconsDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new HappyLionCrackItJackpotIconsFeatureActionSource();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor("slot/icons/icons.object");
        }
    }
}
