// Stand-in written from the program's callers: BRITEVEX.Contracts.Slots.GameScopeOwner is used here but not held by this program.

namespace BRITEVEX.Contracts.Slots
{
    public partial class GameScopeOwner
    {
        public virtual dynamic GameScope { get; set; }
    }
}
