// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations.CoinsGrabFeatureActionSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations
{
    public partial class CoinsGrabFeatureActionSource
    {
        public CoinsGrabFeatureActionSource() { }
        public CoinsGrabFeatureActionSource(bool arg0) { }
    }
}
