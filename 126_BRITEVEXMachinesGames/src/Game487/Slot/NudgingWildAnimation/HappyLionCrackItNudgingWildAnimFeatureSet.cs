/*
 * Wires the nudging-wild animation feature under "NudgingWildAnimFeatureId" from a supplied array
 * of reel icon info, which the detector and the data builder share. The nudging popup scene is the
 * monitored resource, and HappyLionCrackItNudgingIconAnimFeatureActionSource supplies the
 * animation sets.
 */
using BRITEVEX.Machines.Games.Game487.Slot.NudgingWildAnimation.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game487.Slot.NudgingWildAnimation
{
    public class HappyLionCrackItNudgingWildAnimFeatureSet : FeatureSetBase
    {
        public override string Id => "NudgingWildAnimFeatureId";

        /// <summary>
        /// Shared by reference with the stack detector and the data builder built below.
        /// </summary>
        protected readonly ReelsIconInfo[] ReelsIconInfo;

        public HappyLionCrackItNudgingWildAnimFeatureSet(ReelsIconInfo[] reelIconInfo)
        {
            ReelsIconInfo = reelIconInfo;
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // Both detectors go to CompositeFeatureDetector: one checks full reel icon stacks over
            // ReelsIconInfo, the other is NotStartSlotFeatureDetector.
            return new CompositeFeatureDetector(
                new FullReelIconStackFeatureDetector(ReelsIconInfo),
                new NotStartSlotFeatureDetector());
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new HappyLionCrackItNudgingIconAnimationDataBuilder(ReelsIconInfo);
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // Same scene path the action source loads, so monitoring covers the resource its sets
            // use.
            return new SimpleResourceMonitor("slot/popups/nudgingAnim/scene.object");
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new HappyLionCrackItNudgingIconAnimFeatureActionSource();
        }
    }
}
