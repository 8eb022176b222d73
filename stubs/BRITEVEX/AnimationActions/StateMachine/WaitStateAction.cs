// Stand-in for the animation actions' state wait (BRITEVEX.AnimationActions.StateMachine): done once the state
// machine is in the named state and that state's enter action has finished.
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
            var active = _source()?.ActiveState;
            return active != null && active.Id == _stateName && (active.EnterAction == null || active.EnterAction.IsDone);
        }
    }
}
