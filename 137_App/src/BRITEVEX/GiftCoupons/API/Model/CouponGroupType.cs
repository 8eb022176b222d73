namespace BRITEVEX.GiftCoupons.API.Model
{
    /// <summary>
    /// The groups whose daily send and collect limits coupon kinds share, as the coupon server numbers them.
    /// </summary>
    public enum CouponGroupType
    {
        Unknown = 0,
        Money = 1,
        Mystery = 2,
        CardsTradable = 3,
        Olympia = 4,
        GiftAfterPurchase = 5
    }
}
