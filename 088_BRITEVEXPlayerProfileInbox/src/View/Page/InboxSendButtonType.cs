/*
 * Send-gift button kinds; Coins is the zero default.
 */
namespace BRITEVEX.PlayerProfile.Inbox.View.Page
{
    public enum InboxSendButtonType
    {
        Coins,
        MysteryBox,
        SlotoCards
    }
}
