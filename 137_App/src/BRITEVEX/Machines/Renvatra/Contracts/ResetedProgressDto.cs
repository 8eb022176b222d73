// Stand-in written from the program's callers: BRITEVEX.Machines.Renvatra.Contracts.ResetedProgressDto is used here but not held by this program.

namespace BRITEVEX.Machines.Renvatra.Contracts
{
    public partial class ResetedProgressDto
    {
        public virtual dynamic ProgressKey { get; set; }
    }
}
