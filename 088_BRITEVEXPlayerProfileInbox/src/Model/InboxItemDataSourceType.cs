/*
 * Origins an inbox item can come from; Unknown is the zero default.
 */
namespace BRITEVEX.PlayerProfile.Inbox.Model
{
    public enum InboxItemDataSourceType
    {
        Unknown,
        Coupon,
        Bonus,
        RewardedVideo,
        MysteryGift,
        PromoCode,
        FriendPermissions,
    }
}
