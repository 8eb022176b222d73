/*
 * Internal jackpot sector kinds; Unknown is the zero default.
 */
namespace BRITEVEX.Jackpot.Extensions {
    internal enum JackpotSectorType {
        Unknown,
        WinMultiplier,
        GoToStep,
        WinJackpot
    }
}
