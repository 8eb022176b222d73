/*
 * One coupon group's daily send and collect limits and its kinds' daily counts.
 */
using BRITEVEX.GiftCoupons.API.Model;

namespace BRITEVEX.GiftCoupons.API.Dto
{
    public class CouponGroupDailyStatus
    {
        public CouponGroupType groupId;
        public int sendLimit;
        public int collectLimit;
        public CouponKindDailyStatusDto[] types;
    }
}
