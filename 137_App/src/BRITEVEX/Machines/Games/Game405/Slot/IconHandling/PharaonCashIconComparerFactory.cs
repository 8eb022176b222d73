// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game405.Slot.IconHandling.PharaonCashIconComparerFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game405.Slot.IconHandling
{
    public partial class PharaonCashIconComparerFactory
    {
        public PharaonCashIconComparerFactory() { }
        public PharaonCashIconComparerFactory(dynamic iconComparerInfo2) { }
    }
}
