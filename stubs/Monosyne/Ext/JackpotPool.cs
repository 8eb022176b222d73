// Stand-in written from the program's callers: Monosyne.Ext.JackpotPool is used here but not held by this program.

namespace Monosyne.Ext
{
    public partial class JackpotPool
    {
        public virtual global::BRITEVEX.Jackpot.API.Model.JackpotWinnerModel ClosedByWinner { get; set; }
        public virtual double MinBetAmount { get; set; }
        public virtual string Name { get; set; }
        public virtual double Prize { get; set; }
        public virtual global::Monosyne.Ext.JackpotPoolStatus Status { get; set; }
        public virtual global::BRITEVEX.Jackpot.API.Model.JackpotPoolType Type { get; set; }
        public virtual global::BRITEVEX.Jackpot.API.Model.JackpotWinnerModel Winner { get; set; }
    }
}
