using System.Collections.Generic;

namespace BRITEVEX.GiftCoupons.API.Command
{
    /// <summary>
    /// Which of the asked friends already got a coupon of the kind today, and whether today's send limit is reached.
    /// </summary>
    public class CouponReceiversInfo
    {
        public HashSet<string> Receivers { get; set; }
        public bool IsSendLimitReached { get; set; }
    }
}
