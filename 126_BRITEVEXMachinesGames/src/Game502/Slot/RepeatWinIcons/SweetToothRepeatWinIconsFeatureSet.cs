/*
 * Connects the repeat-win feature: its Id comes from the configuration, and each factory override
 * creates one part. Those parts are the detector, the data builder, the action source and a simple
 * resource monitor.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game502.Slot.RepeatWinIcons
{
    public class SweetToothRepeatWinIconsFeatureSet : FeatureSetBase
    {
        private readonly ISlotComponents502Configuration _configuration;

        public override string Id => _configuration.RepeatWinIconsFeatureSetId;

        public SweetToothRepeatWinIconsFeatureSet(ISlotComponents502Configuration configuration)
        {
            _configuration = configuration;
        }
        
        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new SweetToothRepeatWinIconsFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new SweetToothRepeatWinIconsDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            // The action source receives the same configuration, so its animation id and resource
            // path come from the same place as this set's values.
            return new SweetToothRepeatWinIconsActionSource(_configuration);
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // The monitor watches the same resource path that the action source loads in AnimSet.
            return new SimpleResourceMonitor(_configuration.RepeatWinIconsResourcePath);
        }
    }
}
