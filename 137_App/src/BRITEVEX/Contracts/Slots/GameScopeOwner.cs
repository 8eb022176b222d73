// Written from the program's callers: BRITEVEX.Contracts.Slots.GameScopeOwner, the owner of the scope a machine's own scope
// is begun in (the signed-in session's; the machines host sets it).
using Autofac;

namespace BRITEVEX.Contracts.Slots
{
    public partial class GameScopeOwner
    {
        public virtual ILifetimeScope GameScope { get; set; }
    }
}
