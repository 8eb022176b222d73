// Stand-in written from the program's callers: BRITEVEX.Machines.Renvatra.Contracts.ProgressStatusDto is used here but not held by this program.

namespace BRITEVEX.Machines.Renvatra.Contracts
{
    public partial class ProgressStatusDto
    {
        public virtual dynamic ProgressKey { get; set; }
        public virtual bool ProgressStatus { get; set; }
    }
}
