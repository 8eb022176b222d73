// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.EndRespinsToFreeSpin is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin
{
    public partial class EndRespinsToFreeSpin<T>
    {
    }
}
