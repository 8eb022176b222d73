using BRITEVEX.GiftCoupons.API.Model;

namespace BRITEVEX.GiftCoupons.API
{
    /// <summary>
    /// Gift cards: coupons for a store's gift card rather than for coins, gems or cards (the inbox reads it with the coupon
    /// API).
    /// </summary>
    public static class CouponTypeGiftCardsExtension
    {
        public static bool IsGiftCardType(this CouponType type)
        {
            switch (type)
            {
                case CouponType.GiftCardVBucks1:
                case CouponType.GiftCardWinZogeld:
                case CouponType.GiftCardGamerHubTopup:
                case CouponType.GiftCardGooglePlayTopup:
                case CouponType.GiftCardNetflix:
                case CouponType.GiftCardTargetGiftCard:
                case CouponType.GiftCardMGAP1:
                    return true;
                default:
                    return false;
            }
        }
    }
}
