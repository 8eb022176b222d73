/*
 * Service-level coupon operations: create a coupon from an evidence token, send one type to
 * receiver ids, and read stats, all asynchronously.
 */
using BRITEVEX.GiftCoupons.API.Model;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.GiftCoupons.Model;

namespace BRITEVEX.GiftCoupons.Service {
    public interface IGiftCouponService {
        Task<GiftCoupon> CreateGiftCoupon(string evidenceToken);
        Task SendGiftCoupon(CouponType type, IEnumerable<string> receiverIds);
        Task<AllCouponsStatsModel> GetCouponStats();
    }
}
