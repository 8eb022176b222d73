// Written from the program's callers: BRITEVEX.MAAS.Machines.StateMachine.ClientStateMachine.MaasApiTransition.WaitImmediatelyStopToStopAction
// is used here but not held by this program. The wait before an immediate stop during respins: it lasts the given
// milliseconds (the engine component is stored only: nothing the callers show is read from it).
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
using Monosyne.Actions.Interval;

namespace BRITEVEX.MAAS.Machines.StateMachine.ClientStateMachine.MaasApiTransition
{
    public class WaitImmediatelyStopToStopAction : EmptyIntervalAction
    {
        private readonly BaseEngineEventSystemComponent _engineComponent;

        public WaitImmediatelyStopToStopAction(int durationInMilliseconds, BaseEngineEventSystemComponent engineComponent)
            : base(durationInMilliseconds)
        {
            _engineComponent = engineComponent;
        }
    }
}
