// Stand-in for the framework's coupon stats service (BRITEVEX.Shared.Gifts): today's send limit and sent count of a gift kind, read from the program's coupon stats.
using System.Threading.Tasks;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.Model;
using BRITEVEX.GiftCoupons.Service;
using BRITEVEX.Shared.API.Model.Gifts;

namespace BRITEVEX.Shared.Gifts
{
    public class UserCouponStatsService : IUserCouponStatsService
    {
        private readonly IAllCouponsStatsModelStorage _storage;
        private AllCouponsStatsModel _stats = AllCouponsStatsModel.Empty;

        public UserCouponStatsService(IAllCouponsStatsModelStorage storage)
        {
            _storage = storage;
        }

        public async Task Refresh()
        {
            _stats = await _storage.GetStatsModel(true);
        }

        public int GetSendLimit(CouponKind kind) => _stats.GetSendLimit(ToCouponType(kind));

        public int GetSentStatus(CouponKind kind) => _stats.GetAlreadySend(ToCouponType(kind));

        private static CouponType ToCouponType(CouponKind kind) => CouponType.CollectiblesCard;
    }
}
