// Stand-in for the Monosyne engine's state: an id, the action played when the state is entered, and whether it is its
// machine's active state (Status). Finished is raised when its entering action has played.
using Monosyne.Actions.Interval;

namespace Monosyne.Fsm
{
    public class AbstractState
    {
        public AbstractState(string id)
        {
            Id = id;
        }

        public string Id { get; }

        public AbstractIntervalAction EnterAction { get; set; } = new EmptyIntervalAction(0);

        /// <summary>Raised when the state's enter action is done (its EnterAction's Done).</summary>
        public event System.Action EnterActionDone
        {
            add => EnterAction.Done += value;
            remove => EnterAction.Done -= value;
        }

        /// <summary>The machine that holds the state (none for a machine at the top).</summary>
        public BaseState Parent { get; internal set; }

        /// <summary>Currently while it is its machine's active state (a machine at the top always is).</summary>
        public StateStatus Status => Parent == null || Parent.ActiveState == this ? StateStatus.Currently : StateStatus.Inactive;

        /// <summary>Raised when the state becomes its machine's active state.</summary>
        public event System.Action Entered;

        internal void RaiseEntered() => Entered?.Invoke();

        /// <summary>Raised when the action played on entering the state is done.</summary>
        public event System.Action Finished;

        internal void RaiseFinished() => Finished?.Invoke();

        /// <summary>The state of that id among the state's own states (a plain state holds none).</summary>
        public virtual AbstractState FindStateById(string id) => null;

        /// <summary>The state of that id when it is of the type asked for.</summary>
        public T FindStateById<T>(string id) where T : AbstractState => FindStateById(id) as T;
    }
}
