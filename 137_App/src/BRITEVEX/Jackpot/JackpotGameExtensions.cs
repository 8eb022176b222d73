// Written from the program's callers (the jackpot feature's controllers and commands): whether a game (its jackpot info, null for a
// game the jackpots do not know) plays for a jackpot.
using BRITEVEX.Jackpot.API.Model;

namespace BRITEVEX.Jackpot
{
    public static class JackpotGameExtensions
    {
        public static bool IsGameWithJackpot(this JackpotGame game) => game?.Jackpot != null;
    }
}
