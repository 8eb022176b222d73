// Stand-in written from the program's callers: BRITEVEX.Contracts.Attributes.JackpotInSessionNotification is used here but not held by this program.

namespace BRITEVEX.Contracts.Attributes
{
    public partial class JackpotInSessionNotification
    {
        public JackpotInSessionNotification() { }
        public JackpotInSessionNotification(global::BRITEVEX.Jackpot.API.Model.JackpotWinnerModel winner, int arg1) { }
        public virtual global::BRITEVEX.Jackpot.API.Model.JackpotWinnerModel Winner { get; set; }
    }
}
