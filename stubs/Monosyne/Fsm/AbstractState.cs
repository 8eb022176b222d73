// Stand-in for the Monosyne engine's state: an id and the action played when the state is entered.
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
    }
}
