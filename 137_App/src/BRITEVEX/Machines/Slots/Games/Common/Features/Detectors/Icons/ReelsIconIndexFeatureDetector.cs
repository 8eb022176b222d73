// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons.ReelsIconIndexFeatureDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons
{
    public partial class ReelsIconIndexFeatureDetector
    {
        public ReelsIconIndexFeatureDetector() { }
        public ReelsIconIndexFeatureDetector(dynamic flyIconIds) { }
    }
}
