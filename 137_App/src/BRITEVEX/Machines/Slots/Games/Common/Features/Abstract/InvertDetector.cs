// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.InvertDetector is used here but not held by this program.
// Detects what the detector it wraps does not.
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public class InvertDetector : FeatureDetectorBase
    {
        private readonly FeatureDetectorBase _detector;

        public InvertDetector(FeatureDetectorBase detector)
        {
            _detector = detector;
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext) => _detector.Initialize(featureInitializeContext);

        protected override bool CustomDetect(IResponseFeatureContext featureContext) => !_detector.Detect(featureContext);
    }
}
