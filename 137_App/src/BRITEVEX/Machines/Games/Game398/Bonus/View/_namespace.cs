// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Games.Game398.Bonus.View is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game398.Bonus.View
{
}
