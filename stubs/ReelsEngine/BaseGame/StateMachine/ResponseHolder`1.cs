// Stand-in for the reel engine's response holder (ReelsEngine.BaseGame.StateMachine.ResponseHolder<T>): the spin response
// the state machine works on and the one before it.
namespace ReelsEngine.BaseGame.StateMachine
{
    public class ResponseHolder<T>
    {
        public T CurrentResponse { get; set; }

        public T PreviousResponse { get; set; }

        /// <summary>A new response: the current one becomes the previous.</summary>
        public void Push(T response)
        {
            PreviousResponse = CurrentResponse;
            CurrentResponse = response;
        }
    }
}
