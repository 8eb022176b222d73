/*
 * Announcement kinds, regular or cash link; Regular is the zero default.
 */
namespace BRITEVEX.Jackpot.View.UI {
    public enum JackpotAnnouncementType {
        Regular,
        CashLink
    }
}
