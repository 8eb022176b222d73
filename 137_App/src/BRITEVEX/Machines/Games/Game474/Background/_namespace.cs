// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Games.Game474.Background is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game474.Background
{
}
