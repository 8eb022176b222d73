// Stand-in written from the program's callers: BRITEVEX.EventBusExtensions.Events.Bonus.BonusGameEndInfo is used here but not held by this program.

namespace BRITEVEX.EventBusExtensions.Events.Bonus
{
    public partial class BonusGameEndInfo
    {
        public BonusGameEndInfo() { }
        public BonusGameEndInfo(double winAmount, int arg1) { }
    }
}
