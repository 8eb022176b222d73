namespace BRITEVEX.GiftCoupons.API.Dto
{
    /// <summary>
    /// The coupon server's daily statistics (coupons/userStats): per group its limits and per kind what was sent,
    /// collected and to whom, and the time left until they reset.
    /// </summary>
    public class CouponUserStatsResponse
    {
        public CouponGroupDailyStatus[] dailyStats;
        public long millisToReset;
    }
}
