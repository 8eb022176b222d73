/*
 * Detector of type ByIconId: a watermark is shown on an icon whose id is listed in IconIds and not
 * listed in ExcludedIconIds.
 */
using System;
using EventBus;
using SF.Common.Dto;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.ByIconId
{
    public class IconWatermarksByIconIdDetectorComponent : IconWatermarkDetectorComponentBase<IconWatermarksByIconIdDetectorComponent.DetectorConfiguration>
    {
        public override string Type => "ByIconId";
        
        public IconWatermarksByIconIdDetectorComponent(IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, IEventBusPublisher eventBusPublisher, IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy) 
            : base(iconWatermarksConfigurationStorage, eventBusPublisher, iconWatermarksReelEngineProxy)
        {
        }
        
        protected override bool ShouldRenderWatermarkInternal(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId, 
            DetectorConfiguration configuration, bool isFakeReelIcon, uint enumIndex = 0)
        {
            // Exclusion wins. With IconIds {3, 5} and ExcludedIconIds {5}, icon 3 gives true, 5
            // gives false and 7 gives false. Both arrays must be set, even if empty, because
            // Array.IndexOf throws on a null array.
            return Array.IndexOf(configuration.ExcludedIconIds, iconId) == -1 && Array.IndexOf(configuration.IconIds, iconId) > -1;
        }

        protected override bool IsConfigurationValid(string watermarkKey, DetectorConfiguration configuration)
        {
            // Only IconIds must be non-empty; ExcludedIconIds may be empty.
            return configuration.IconIds.Length > 0;
        }

        public class DetectorConfiguration : IDto
        {
            public int[] IconIds { get; set; }
            
            public int[] ExcludedIconIds { get; set; }
        }
    }
}
