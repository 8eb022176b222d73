using BRITEVEX.GiftCoupons.API.Model;

namespace BRITEVEX.GiftCoupons.API.Command
{
    /// <summary>
    /// Coupons of a kind for some friends: sent ("SendGiftCoupons") or asked whom they were already sent to
    /// ("GetCouponReceiversInfo").
    /// </summary>
    public class CouponCommandParams
    {
        public CouponType Type { get; }
        public string[] FriendsIds { get; }
        public bool IsGiftBack { get; }

        public CouponCommandParams(CouponType type, string[] friendsIds, bool isGiftBack = false)
        {
            Type = type;
            FriendsIds = friendsIds;
            IsGiftBack = isGiftBack;
        }
    }
}
