/*
 * Detector of type ByIconIdThreshold: a watermark is shown on every icon whose id is at least the
 * first entry of IconIds, unless ExcludedIconIds lists that id.
 */
using System;
using EventBus;
using SF.Common.Dto;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.ByIconIdThreshold
{
    public class IconWatermarksByIconIdThresholdDetectorComponent : IconWatermarkDetectorComponentBase<IconWatermarksByIconIdThresholdDetectorComponent.DetectorConfiguration>
    {
        public override string Type => "ByIconIdThreshold";
        
        public IconWatermarksByIconIdThresholdDetectorComponent(IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, IEventBusPublisher eventBusPublisher, IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy) 
            : base(iconWatermarksConfigurationStorage, eventBusPublisher, iconWatermarksReelEngineProxy)
        {
        }
        
        protected override bool ShouldRenderWatermarkInternal(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId, 
            DetectorConfiguration configuration, bool isFakeReelIcon, uint enumIndex = 0)
        {
            // Only the first entry counts as the threshold, and later entries are ignored. With
            // IconIds {10, 2} and ExcludedIconIds {12}, icon 11 gives true, 12 gives false and 9
            // gives false.
            int threshold = configuration.IconIds[0];
            return Array.IndexOf(configuration.ExcludedIconIds, iconId) == -1 && iconId >= threshold;
        }

        protected override bool IsConfigurationValid(string watermarkKey, DetectorConfiguration configuration)
        {
            // Requiring at least one entry is what makes IconIds[0] exist for the threshold check.
            return configuration.IconIds.Length > 0;
        }

        public class DetectorConfiguration : IDto
        {
            public int[] IconIds { get; set; }
            
            public int[] ExcludedIconIds { get; set; }
        }
    }
}
