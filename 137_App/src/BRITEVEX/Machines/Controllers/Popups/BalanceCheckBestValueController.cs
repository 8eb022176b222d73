// Stand-in written from the program's callers: BRITEVEX.Machines.Controllers.Popups.BalanceCheckBestValueController is used here but not held by this program.

namespace BRITEVEX.Machines.Controllers.Popups
{
    public partial class BalanceCheckBestValueController
    {
    }
}
