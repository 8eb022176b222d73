/*
 * Converts a coupon stats response into the all-coupons stats model.
 */
using BRITEVEX.GiftCoupons.API.Dto;

namespace BRITEVEX.GiftCoupons.Model {
    public interface ICouponStatsModelBuilder {
        AllCouponsStatsModel Build(CouponUserStatsResponse dto);
    }
}
