// Stand-in written from the program's callers: namespace Machines.Games.Game489.GameMania is used here but not held by this program.

namespace Machines.Games.Game489.GameMania
{
}
