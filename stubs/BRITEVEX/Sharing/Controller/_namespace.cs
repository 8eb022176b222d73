// Stand-in written from the program's callers: namespace BRITEVEX.Sharing.Controller is used here but not held by this program.

namespace BRITEVEX.Sharing.Controller
{
}
