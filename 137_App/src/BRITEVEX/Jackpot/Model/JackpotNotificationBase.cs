// Written from the program's callers: BRITEVEX.Jackpot.Model.JackpotNotificationBase, a jackpot winner's announcement: the winner and
// how long it is shown (milliseconds).
using BRITEVEX.Jackpot.API.Model;

namespace BRITEVEX.Jackpot.Model
{
    public class JackpotNotificationBase : global::BRITEVEX.Contracts.Common.INotification
    {
        public JackpotNotificationBase(JackpotWinnerModel winner, int durationMs)
        {
            Winner = winner;
            Duration = durationMs;
        }

        public float Duration { get; }

        public JackpotWinnerModel Winner { get; }
    }
}
