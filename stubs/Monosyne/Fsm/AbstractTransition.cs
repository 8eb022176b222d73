// Stand-in for the engine's state-machine transition (Monosyne.Fsm.AbstractTransition): the action played on the way,
// the state it leaves from, and Triggered raised when the transition fires.

namespace Monosyne.Fsm
{
    public partial class AbstractTransition
    {
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction Action { get; set; }

        /// <summary>The state the transition leaves from; null takes the transition out of play.</summary>
        public virtual BaseState SourceState { get; set; }
        public event global::System.Action<global::Monosyne.Events.Event> Triggered;

        protected void OnTriggered(global::Monosyne.Events.Event e) => Triggered?.Invoke(e);
    }
}
