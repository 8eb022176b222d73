// Stand-in written from the program's callers: namespace BRITEVEX.Shared.VipClub.Events is used here but not held by this program.

namespace BRITEVEX.Shared.VipClub.Events
{
}
