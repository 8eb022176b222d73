// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons.NudgingViewReelWithIconReplacementProvider is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons
{
    public partial class NudgingViewReelWithIconReplacementProvider
    {
        public NudgingViewReelWithIconReplacementProvider() { }
        public NudgingViewReelWithIconReplacementProvider(int arg0) { }
    }
}
