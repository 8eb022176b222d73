// Stand-in written from the program's callers: BRITEVEX.ContributiveBonus.Api.SmallGenericPopup is used here but not held by this program.

namespace BRITEVEX.ContributiveBonus.Api
{
    public partial class SmallGenericPopup
    {
    }
}
