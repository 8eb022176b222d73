// Stand-in written from the program's callers: namespace BRITEVEX.Clans.API.Interfaces.Model is used here but not held by this program.

namespace BRITEVEX.Clans.API.Interfaces.Model
{
}
