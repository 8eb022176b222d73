// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.HigherMaxBet.HmbChainPriorityFreefallController is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.HigherMaxBet
{
    public partial class HmbChainPriorityFreefallController
    {
    }
}
