// Stand-in written from the program's callers: namespace BRITEVEX.MAAS.Machines.Games.Game528.Icons.WinLineResults is used here but not held by this program.

namespace BRITEVEX.MAAS.Machines.Games.Game528.Icons.WinLineResults
{
}
