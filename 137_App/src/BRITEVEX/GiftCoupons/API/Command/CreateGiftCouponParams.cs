namespace BRITEVEX.GiftCoupons.API.Command
{
    /// <summary>
    /// A shareable coupon to create for what the player shares, proven by the evidence token.
    /// </summary>
    public class CreateGiftCouponParams
    {
        public string EvidenceToken { get; set; }
    }
}
