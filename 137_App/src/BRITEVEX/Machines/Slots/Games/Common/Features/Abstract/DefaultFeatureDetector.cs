// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.DefaultFeatureDetector is used here but not held by this program.
// The detector of a feature with no condition of its own: it detects every response.
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public class DefaultFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext) => true;
    }
}
