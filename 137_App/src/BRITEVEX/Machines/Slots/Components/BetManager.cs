// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BetManager is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class BetManager : global::BRITEVEX.Machines.Slots.Games.Common.BetManager
    {
        public virtual int CurrentLines { get; set; }
        public virtual void DecreaseTotalBet() { }
        public virtual void IncreaseTotalBet() { }
        public event global::System.Action<int, bool> LinesChanged;
        public virtual dynamic MaxLines { get; set; }
        public virtual double MaxTotalBet { get; set; }
        public virtual dynamic MinTotalBet { get; set; }
        public virtual void SetBetsFeaturesMode(global::BRITEVEX.Machines.BetsFeaturesMode available) { }
        public virtual void SetMaxTotalBet(bool arg0) { }
        public virtual void SetTotalBet(double totalBet) { }
        public virtual dynamic SupportedFeatures { get; set; }
        public virtual dynamic TotalBet { get; set; }
        public event global::System.Action TotalBetChanged;
    }
}
