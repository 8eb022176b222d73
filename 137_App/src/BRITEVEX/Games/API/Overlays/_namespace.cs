// Stand-in written from the program's callers: namespace BRITEVEX.Games.API.Overlays is used here but not held by this program.

namespace BRITEVEX.Games.API.Overlays
{
}
