// Written from the program's callers: BRITEVEX.Contracts.Attributes.JackpotOnStartNotification, a jackpot winner announced as the
// player comes into the game (the winners since the last session).
using BRITEVEX.Jackpot.API.Model;

namespace BRITEVEX.Contracts.Attributes
{
    public class JackpotOnStartNotification : global::BRITEVEX.Jackpot.Model.JackpotNotificationBase
    {
        public JackpotOnStartNotification(JackpotWinnerModel winner, int durationMs) : base(winner, durationMs)
        {
        }
    }
}
