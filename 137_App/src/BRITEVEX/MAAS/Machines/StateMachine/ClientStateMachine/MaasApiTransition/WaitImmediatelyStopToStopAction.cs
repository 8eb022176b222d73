// Stand-in written from the program's callers: BRITEVEX.MAAS.Machines.StateMachine.ClientStateMachine.MaasApiTransition.WaitImmediatelyStopToStopAction is used here but not held by this program.

namespace BRITEVEX.MAAS.Machines.StateMachine.ClientStateMachine.MaasApiTransition
{
    public partial class WaitImmediatelyStopToStopAction
    {
        public WaitImmediatelyStopToStopAction() { }
        public WaitImmediatelyStopToStopAction(int arg0, dynamic engineComponent) { }
    }
}
