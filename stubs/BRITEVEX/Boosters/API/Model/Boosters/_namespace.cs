// Stand-in written from the program's callers: namespace BRITEVEX.Boosters.API.Model.Boosters is used here but not held by this program.

namespace BRITEVEX.Boosters.API.Model.Boosters
{
}
