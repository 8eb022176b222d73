/*
 * One coupon kind's counts for the day: sent, collected, and its receivers.
 */
using BRITEVEX.GiftCoupons.API.Model;

namespace BRITEVEX.GiftCoupons.API.Dto
{
    public class CouponKindDailyStatusDto
    {
        public CouponType typeId;
        public int sent;
        public int collected;
        public string[] receivers;
    }
}
