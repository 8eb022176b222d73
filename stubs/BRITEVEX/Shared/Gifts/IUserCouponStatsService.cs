// Stand-in written from the program's callers: BRITEVEX.Shared.Gifts.IUserCouponStatsService is used here but not held by this program.

namespace BRITEVEX.Shared.Gifts
{
    public partial interface IUserCouponStatsService
    {
        int GetSendLimit(global::BRITEVEX.Shared.API.Model.Gifts.CouponKind collectiblesCard);
        int GetSentStatus(global::BRITEVEX.Shared.API.Model.Gifts.CouponKind collectiblesCard);
        global::System.Threading.Tasks.Task Refresh();
    }
}
