// Stand-in written from the program's callers: BRITEVEX.Trs.API.Model.Loyalty.LoyaltyStatus is used here but not held by this program.

namespace BRITEVEX.Trs.API.Model.Loyalty
{
    public partial class LoyaltyStatus
    {
    }
}
