// Stand-in written from the program's callers: namespace BRITEVEX.Games.API.Model.Enums is used here but not held by this program.

namespace BRITEVEX.Games.API.Model.Enums
{
}
