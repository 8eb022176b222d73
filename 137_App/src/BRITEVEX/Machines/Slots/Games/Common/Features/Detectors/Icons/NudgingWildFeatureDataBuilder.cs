// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons.NudgingWildFeatureDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons
{
    public partial class NudgingWildFeatureDataBuilder
    {
        public NudgingWildFeatureDataBuilder() { }
        public NudgingWildFeatureDataBuilder(dynamic arg0, dynamic arg1) { }
    }
}
