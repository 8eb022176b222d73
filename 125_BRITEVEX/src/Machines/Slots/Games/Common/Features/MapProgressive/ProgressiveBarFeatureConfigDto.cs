/*
 * Holds the immutable settings for a progressive bar feature: resource lookups, the segmentation
 * id, the action builder, progress ids and bottom-panel behaviour. All values are fixed at
 * construction.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.MapProgressive
{
    public class ProgressiveBarFeatureConfigDto
    {
        /// <summary>
        /// Maps resource ids to object paths in the scene.
        /// </summary>
        public readonly Dictionary<string, ObjectPath> ResourceIdMapping;
        public readonly string ProgressBarSegmentationId;
        public readonly IProgressiveBarFeatureActionBuilder ActionBuilder;

        /// <summary>
        /// A fraction, not a count. It is meant to be multiplied by the spins progress size to get
        /// a threshold, as in ProgressiveBarFeatureDataBuilder.
        /// </summary>
        public readonly float PersonageOfFailAppearValue;
        /// <summary>
        /// Id passed to DynamicIntProgressive lookups for the collecting-item bar.
        /// </summary>
        public readonly int CollectingItemProgressId;
        public readonly int SpinsProgressId;
        public readonly bool DisableBottomPanelOnFs;
        /// <summary>
        /// Names after which the bottom panel is turned back on.
        /// </summary>
        public readonly string[] EnableBottomPanelAfterBonus;

        public ProgressiveBarFeatureConfigDto(Dictionary<string, ObjectPath> resourceIdMapping,
                                              string progressBarSegmentationId,
                                              IProgressiveBarFeatureActionBuilder actionBuilder,
                                              float personageOfFailAppearValue,
                                              int collectingItemProgressId, 
                                              int spinsProgressId,
                                              bool disableBottomPanelOnFs,
                                              string[] enableBottomPanelAfterBonus)
        {
            ResourceIdMapping = resourceIdMapping;
            ProgressBarSegmentationId = progressBarSegmentationId;
            ActionBuilder = actionBuilder;
            PersonageOfFailAppearValue = personageOfFailAppearValue;
            CollectingItemProgressId = collectingItemProgressId;
            SpinsProgressId = spinsProgressId;
            DisableBottomPanelOnFs = disableBottomPanelOnFs;
            EnableBottomPanelAfterBonus = enableBottomPanelAfterBonus;
        }
    }
}
