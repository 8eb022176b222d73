/*
 * Kinds of inbox group. Unknown is declared first, so it is the enum's zero value and the default
 * of any uninitialized field.
 */
namespace BRITEVEX.PlayerProfile.Inbox.Model.Group
{
    public enum InboxGroupType
    {
        Unknown,
        Coins,
        PromoCodes,
        SlotoCards,
        MiniGames,
        GiftAfterPurchase,
        Support,
        Recovery,
        MysteryGift,
        RewardedVideos,
        FriendsPermission,
        SlotoBucks,
        Migration
    }
}
