// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Dto.CashLinkEligibilityScreenController is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class CashLinkEligibilityScreenController
    {
    }
}
