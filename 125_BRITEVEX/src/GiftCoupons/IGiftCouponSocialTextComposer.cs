/*
 * Composes social messages for a coupon type, one for gift back and one for app requests.
 */
using SF.Common.SocialNetwork;
using BRITEVEX.GiftCoupons.API.Model;

namespace BRITEVEX.GiftCoupons {

    public interface IGiftCouponSocialTextComposer {
        ISocialMessage ComposeGiftBackMessage(CouponType kind);
        ISocialMessage ComposeAppRequestMessage(CouponType kind);
    }
}
