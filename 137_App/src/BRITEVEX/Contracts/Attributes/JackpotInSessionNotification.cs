// Written from the program's callers: BRITEVEX.Contracts.Attributes.JackpotInSessionNotification, a jackpot winner announced while the
// player plays.
using BRITEVEX.Jackpot.API.Model;

namespace BRITEVEX.Contracts.Attributes
{
    public class JackpotInSessionNotification : global::BRITEVEX.Jackpot.Model.JackpotNotificationBase
    {
        public JackpotInSessionNotification(JackpotWinnerModel winner, int durationMs) : base(winner, durationMs)
        {
        }
    }
}
