/*
 * Internal panel pool element states that add a cycling winner stage and name stages to the
 * eligibility states.
 */
namespace BRITEVEX.Jackpot.View {
    internal enum JackpotPanelPoolElementState {
        Prize,
        WinnerFadingIn,
        CyclingWinner,
        StaticWinner,
        WinnerFadingOut,
        WinnerToName,
        NameFadingOut
    }
}
