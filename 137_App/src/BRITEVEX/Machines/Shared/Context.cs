// Stand-in written from the program's callers: BRITEVEX.Machines.Shared.Context is used here but not held by this program.

namespace BRITEVEX.Machines.Shared
{
    public partial class Context
    {
    }
}
