// Written from the program's callers: namespace BRITEVEX.AdventuresJackpot.View.InternalTypes.Wedge is named by the win popup, which uses nothing from it.

namespace BRITEVEX.AdventuresJackpot.View.InternalTypes.Wedge
{
}
