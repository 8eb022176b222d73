// Stand-in written from the program's callers: namespace BRITEVEX.Clans.Models.FriendsClans is used here but not held by this program.

namespace BRITEVEX.Clans.Models.FriendsClans
{
}
