// Stand-in for the framework's gift texts contract (BRITEVEX.Shared.API.Model.Gifts.ICouponKindSocialTextComposer): the
// social network's app request message for the kinds of gift a composer supports.
using SF.Common.SocialNetwork;

namespace BRITEVEX.Shared.API.Model.Gifts
{
    public interface ICouponKindSocialTextComposer
    {
        ISocialMessage ComposeAppRequestMessage(CouponKind giftType);

        bool IsSupported(CouponKind giftType);
    }
}
