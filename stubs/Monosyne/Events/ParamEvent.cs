// Stand-in for the Monosyne engine's event with a value; its name is the value's text (a state machine takes a
// ParamEvent<string> as the name of the state to go to).
namespace Monosyne.Events
{
    public class ParamEvent<T> : Event
    {
        public ParamEvent(T param) : base(param?.ToString())
        {
            Param = param;
        }

        public T Param { get; }
    }
}
