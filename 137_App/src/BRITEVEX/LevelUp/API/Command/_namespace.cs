// Stand-in written from the program's callers: namespace BRITEVEX.LevelUp.API.Command is used here but not held by this program.

namespace BRITEVEX.LevelUp.API.Command
{
}
