// Stand-in written from the program's callers: BRITEVEX.Contracts.Attributes.JackpotOnStartNotification is used here but not held by this program.

namespace BRITEVEX.Contracts.Attributes
{
    public partial class JackpotOnStartNotification
    {
        public JackpotOnStartNotification() { }
        public JackpotOnStartNotification(global::BRITEVEX.Jackpot.API.Model.JackpotWinnerModel winner, int arg1) { }
        public virtual global::BRITEVEX.Jackpot.API.Model.JackpotWinnerModel Winner { get; set; }
    }
}
