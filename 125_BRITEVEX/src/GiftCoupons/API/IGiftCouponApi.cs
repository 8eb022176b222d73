/*
 * Asynchronous coupon endpoints. They create a sharing coupon from an evidence token, collect one
 * gift by token or all gifts at once, read user stats, and send coupons of one type to many
 * receivers along with the sender's first and last name.
 */
using System.Threading.Tasks;
using BRITEVEX.GiftCoupons.API.Dto;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.Dto;
using System.Collections.Generic;

namespace BRITEVEX.GiftCoupons.API {
    public interface IGiftCouponApi {
        Task<GiftCouponDto> CreateSharingCoupon(string evidenceToken);
        Task<GiftCouponCollectedDto> CollectGift(string token);
        Task<CollectAllCouponsDto> CollectAllCoupons();
        Task<CouponUserStatsResponse> GetUserCouponStats();
        
        Task SendCoupons(
            CouponType giftType, 
            string firstName, 
            string lastName, 
            IEnumerable<string> receiversId
        );
    }
}
