using BRITEVEX.GiftCoupons.API.Model;

namespace BRITEVEX.GiftCoupons.API.Command
{
    /// <summary>
    /// Whether the player may send coupons of a kind now ("GetSendingAvailability").
    /// </summary>
    public class GetSendingAvailabilityParams
    {
        public CouponType Type { get; set; }

        public GetSendingAvailabilityParams()
        {
        }

        public GetSendingAvailabilityParams(CouponType type)
        {
            Type = type;
        }
    }
}
