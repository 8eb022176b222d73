// Stand-in written from the program's callers: BRITEVEX.Machines.Core.Events.BalanceDeltaCalculator is used here but not held by this program.

namespace BRITEVEX.Machines.Core.Events
{
    public partial class BalanceDeltaCalculator
    {
        public static void CalculateBalance(dynamic result) { }
    }
}
