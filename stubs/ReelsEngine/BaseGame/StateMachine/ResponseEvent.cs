// Stand-in for the reel engine's response event (ReelsEngine.BaseGame.StateMachine.ResponseEvent<T>): the event the slot's
// state machine is sent with a spin response; the transitions test it.
namespace ReelsEngine.BaseGame.StateMachine
{
    public class ResponseEvent<T> : Monosyne.Events.Event
    {
        public ResponseEvent(T response) : base(nameof(ResponseEvent<T>))
        {
            Response = response;
        }

        public T Response { get; }
    }
}
