// Stand-in written from the program's callers: BRITEVEX.Shared.API.Model.Gifts.ICouponKindSocialTextComposer is used here but not held by this program.

namespace BRITEVEX.Shared.API.Model.Gifts
{
    public partial interface ICouponKindSocialTextComposer
    {
        global::SF.Common.SocialNetwork.ISocialMessage ComposeAppRequestMessage(global::BRITEVEX.Shared.API.Model.Gifts.CouponKind giftType);
        bool IsSupported(global::BRITEVEX.Shared.API.Model.Gifts.CouponKind giftType);
    }
}
