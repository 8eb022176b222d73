// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors.FsCompetitionActionSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors
{
    public partial class FsCompetitionActionSource
    {
        public FsCompetitionActionSource() { }
        public FsCompetitionActionSource(int[] arg0) { }
    }
}
