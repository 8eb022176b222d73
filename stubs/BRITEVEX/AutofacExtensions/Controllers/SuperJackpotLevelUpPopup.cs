// Stand-in written from the program's callers: BRITEVEX.AutofacExtensions.Controllers.SuperJackpotLevelUpPopup is used here but not held by this program.

namespace BRITEVEX.AutofacExtensions.Controllers
{
    public partial class SuperJackpotLevelUpPopup
    {
    }
}
