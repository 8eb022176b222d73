/*
 * Internal eligibility pool element states; Prize is zero, followed by the winner fading in,
 * static and fading out.
 */
namespace BRITEVEX.Jackpot.UI {
    internal enum EligibilityPopupPoolElementState {
        Prize,
        WinnerFadingIn,
        StaticWinner,
        WinnerFadingOut
    }
}
