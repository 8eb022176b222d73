using BRITEVEX.GiftCoupons.API.Model;

namespace BRITEVEX.GiftCoupons.API.Command
{
    /// <summary>
    /// How many more coupons of a group the player may collect today; ForcedUpdate reads the statistics anew.
    /// </summary>
    public class GetCollectingAvailabilityParams
    {
        public CouponGroupType Type { get; set; }
        public bool ForcedUpdate { get; set; }
    }
}
