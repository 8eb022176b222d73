using BRITEVEX.GiftCoupons.API.Model;

// The extension stands in BRITEVEX.GiftCoupons.API, which every caller imports (088's coupon commands, models,
// presenters and statistics); the namespace GiftCardsExtension, which 088's collect controller imports too, holds
// nothing else.
namespace BRITEVEX.GiftCoupons.API.Model.GiftCardsExtension
{
}

namespace BRITEVEX.GiftCoupons.API
{
    /// <summary>
    /// Gift cards: coupons for a store's gift card rather than for coins, gems or cards.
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
