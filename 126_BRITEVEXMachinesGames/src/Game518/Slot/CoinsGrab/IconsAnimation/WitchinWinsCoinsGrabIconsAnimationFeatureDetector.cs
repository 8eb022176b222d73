/*
 * Detects the coins grab icons animation feature by delegating to a composite detector that holds
 * only the respin detector. In Or mode with that one member, the result is exactly that detector's
 * answer for the same context.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab.IconsAnimation
{
    public class WitchinWinsCoinsGrabIconsAnimationFeatureDetector : FeatureDetectorBase 
    {
        private readonly ISlotComponents518Configuration _configuration;
        private readonly FeatureDetectorBase _detector;

        public WitchinWinsCoinsGrabIconsAnimationFeatureDetector(ISlotComponents518Configuration configuration)
        {
            _configuration = configuration;
            // Built once per instance and reused for every detection.
            _detector = new CompositeFeatureDetector(new FeatureDetectorBase[]
            {
                new WitchinWinsRespinFeatureDetector()
            }, ConditionMode.Or);
        }

        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return _detector.Detect(featureContext);
        }
    }
}
