/*
 * Winner popup outcome, close or close and share; Close is zero.
 */
namespace BRITEVEX.Jackpot.View {
    public enum JackpotWinnerPopupResult {
        Close,
        CloseAndShare
    }
}
