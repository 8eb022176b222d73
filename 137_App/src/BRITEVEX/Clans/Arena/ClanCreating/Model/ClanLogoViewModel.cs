// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.ClanCreating.Model.ClanLogoViewModel is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.ClanCreating.Model
{
    public partial class ClanLogoViewModel
    {
    }
}
