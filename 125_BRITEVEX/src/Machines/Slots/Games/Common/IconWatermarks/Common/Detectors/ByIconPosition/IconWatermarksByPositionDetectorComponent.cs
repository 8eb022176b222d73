/*
 * Detector of type ByPosition: a watermark is shown on the icon at a given reel engine, reel and
 * line when that icon's Position in the current response is listed in the configured Positions.
 */
using System.Linq;
using EventBus;
using SF.Common.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.ByIconPosition
{
    public class IconWatermarksByPositionDetectorComponent : IconWatermarkDetectorComponentBase<IconWatermarksByPositionDetectorComponent.DetectorConfiguration>
    {
        public override string Type => "ByPosition";

        public IconWatermarksByPositionDetectorComponent(IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, IEventBusPublisher eventBusPublisher, IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy) 
            : base(iconWatermarksConfigurationStorage, eventBusPublisher, iconWatermarksReelEngineProxy)
        {
        }
        
        protected override bool ShouldRenderWatermarkInternal(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId, 
            DetectorConfiguration configuration, bool isFakeReelIcon, uint enumIndex = 0)
        {
            // The icon is found by matching GameFieldIndex to reelEngineId, plus the line and the
            // reel. The iconId argument is not consulted, and no matching icon means no watermark.
            var reelIcon = CurrentResponse.Icons.FirstOrDefault(i => i.GameFieldIndex == reelEngineId && i.LineIndex == lineId && i.ReelIndex == reelId);
            return reelIcon != null && configuration.Positions.Contains(reelIcon.Position);
        }
        
        protected override bool IsConfigurationValid(string watermarkKey, DetectorConfiguration configuration)
        {
            // A configuration without positions counts as invalid.
            return configuration.Positions.Count > 0;
        }
        
        public class DetectorConfiguration : IDto
        {
            /// <summary>
            /// Starts as an empty list, so a new instance never has null Positions and
            /// IsConfigurationValid can read Count.
            /// </summary>
            public System.Collections.Generic.List<int> Positions { get; set; } = new System.Collections.Generic.List<int>();
        }
    }
}
