// Stand-in written from the program's callers: namespace BRITEVEX.Games.API.I2n is used here but not held by this program.

namespace BRITEVEX.Games.API.I2n
{
}
