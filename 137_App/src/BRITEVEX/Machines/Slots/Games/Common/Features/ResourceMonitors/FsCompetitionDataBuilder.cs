// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors.FsCompetitionDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors
{
    public partial class FsCompetitionDataBuilder
    {
        public FsCompetitionDataBuilder() { }
        public FsCompetitionDataBuilder(int[] arg0, int[] arg1) { }
    }
}
