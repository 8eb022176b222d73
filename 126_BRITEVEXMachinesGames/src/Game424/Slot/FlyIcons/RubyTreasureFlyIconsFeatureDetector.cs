/*
 * Decides whether the fly-icon feature fires for a response. The detector tree is built once in
 * the constructor, and CustomDetect only forwards to it. The tree joins the start-slot detector
 * with an inner composite in ConditionMode.AnyContained mode. That inner composite holds a
 * detector for the fly-icon ids on the reels and a progress-move detector built with 0.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game424.Slot.FlyIcons
{
    internal class RubyTreasureFlyIconsFeatureDetector : FeatureDetectorBase
    {
        private readonly FeatureDetectorBase _detector;

        public RubyTreasureFlyIconsFeatureDetector()
        {
            // The outer composite uses its default condition mode; only the inner one sets a mode
            // explicitly.
            _detector = new CompositeFeatureDetector(
                new StartSlotFeatureDetector(),
                new CompositeFeatureDetector(
                    mode: ConditionMode.AnyContained,
                    detectors: new FeatureDetectorBase[] { new ReelsIconIndexFeatureDetector(RubyTreasureConstants.FlyIconIds), new ProgressMoveDetector(0)}));
        }

        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return _detector.Detect(featureContext);
        }
    }
}
