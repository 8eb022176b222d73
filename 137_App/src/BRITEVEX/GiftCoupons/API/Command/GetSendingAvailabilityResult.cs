using System;

namespace BRITEVEX.GiftCoupons.API.Command
{
    /// <summary>
    /// Today's sent count and limit of a kind's group, and whether sending is possible and if not why.
    /// </summary>
    public class GetSendingAvailabilityResult
    {
        public CouponSendingAvailabilityStatus Status { get; set; }
        public int AlreadySend { get; set; }
        public int SendLimit { get; set; }
        public DateTime CooldownResetTs { get; set; }
    }
}
