// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations.FeatureRespinDetectorCommandFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations
{
    public partial class FeatureRespinDetectorCommandFactory
    {
        public FeatureRespinDetectorCommandFactory() { }
    }
}
