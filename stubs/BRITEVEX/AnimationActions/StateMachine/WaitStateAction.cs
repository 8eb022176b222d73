// Stand-in for the animation actions' state wait (BRITEVEX.AnimationActions.StateMachine): done once the state
// machine is in the named state and that state's enter action has finished. A placeholder scene's machine has no art
// to lead it there, so it goes to the state it is waited for (as it has every state it is asked for).
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationActions.StateMachine
{
    public class WaitStateAction : AbstractIntervalAction
    {
        private readonly string _stateName;
        private readonly StateMachineSource _source;

        public WaitStateAction(string stateName, StateMachineSource source)
        {
            _stateName = stateName;
            _source = source;
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            var machine = _source();
            if (machine != null && machine.IsPlaceholder && machine.ActiveState.Id != _stateName)
                machine.SendEvent(new Monosyne.Events.Event(_stateName));
            var active = machine?.ActiveState;
            return active != null && active.Id == _stateName && (active.EnterAction == null || active.EnterAction.IsDone);
        }
    }
}
