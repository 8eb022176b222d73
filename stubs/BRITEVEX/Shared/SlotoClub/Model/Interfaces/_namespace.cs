// Stand-in written from the program's callers: namespace BRITEVEX.Shared.SlotoClub.Model.Interfaces is used here but not held by this program.

namespace BRITEVEX.Shared.SlotoClub.Model.Interfaces
{
}
