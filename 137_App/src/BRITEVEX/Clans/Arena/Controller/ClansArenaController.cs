// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Controller.ClansArenaController is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Controller
{
    public partial class ClansArenaController
    {
    }
}
