// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Parameters.SnapshotBackNode is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Parameters
{
    public partial class SnapshotBackNode
    {
        public virtual void Reset() { }
    }
}
