/*
 * Defines the "BaguaCollection" feature, the id that the animation components use in their
 * AddSetIfFeatureAvailable calls. It sets up the action source, the data builder for progressive
 * 0, the detector and the resource monitor. The feature is detected on the last free spin or at
 * slot start.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game407.Slot.BaguaProgress
{
    public class SorcererElementsBaguaFeatureSet : FeatureSetBase
    {
        public override string Id => "BaguaCollection";

        protected override FeatureActionSourceBase CreateFeatureActionSource() =>
            new SorcererElementsBaguaActionSource();

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder() =>
            new SorcererElementsBaguaDataBuilder(0);

        /// <summary>
        /// ConditionMode.Or: detection succeeds when either child detector matches.
        /// </summary>
        protected override FeatureDetectorBase CreateFeatureDetector() =>
            new CompositeFeatureDetector(
                new FeatureDetectorBase[]
                {
                    new IsLastFreeSpinFeatureDetector(),
                    new StartSlotFeatureDetector()
                },
                ConditionMode.Or
            );

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor() =>
            new SimpleResourceMonitor("slot/popups/freespins/BaguaCollection/scene.object");
    }
}
