// Stand-in written from the program's callers: BRITEVEX.Machines.Constants.Scope is used here but not held by this program.

namespace BRITEVEX.Machines.Constants
{
    public partial class Scope
    {
    }
}
