// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BetManager is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public partial class BetManager : global::BRITEVEX.Machines.Slots.Components.BetManager
    {
        public virtual double MaxLines { get; set; }
        public virtual double MinTotalBet { get; set; }
        public virtual void SetBetsFeaturesMode(global::BRITEVEX.Machines.BetsFeaturesMode all) { }
        public virtual void SetTotalBet(double totalBet) { }
        public virtual double TotalBet { get; set; }
        public event global::System.Action TotalBetChanged;
    }
}
