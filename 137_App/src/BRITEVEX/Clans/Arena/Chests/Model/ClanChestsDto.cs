// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Chests.Model.ClanChestsDto is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Chests.Model
{
    public partial class ClanChestsDto
    {
    }
}
