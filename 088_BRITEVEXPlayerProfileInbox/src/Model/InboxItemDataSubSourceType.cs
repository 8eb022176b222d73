/*
 * Finer origin of an inbox item; Unknown is the zero default.
 */
namespace BRITEVEX.PlayerProfile.Inbox.Model
{
    public enum InboxItemDataSubSourceType
    {
        Unknown,
        XHuntExpiredBonus
    }
}
