// Stand-in for the reel engine's request state (ReelsEngine.BaseGame.StateMachine.States.MakeRequest<T>): the state of the
// slot's game state machine in which the spin's request is made; entered and exited with the responses like the other
// response states, over the state machine and the response holder it is made with; its responses are the holder's (the
// machine's current response and the one before it, the start-game answer until the first spin).
using Monosyne.Fsm;

namespace ReelsEngine.BaseGame.StateMachine.States
{
    public class MakeRequest<T> : ResponseState<T>
    {
        public MakeRequest(BaseState stm, ResponseHolder<T> responseHolder, string id) : base(id)
        {
            StateMachine = stm;
            ResponseHolder = responseHolder;
        }

        /// <summary>The state machine the state is of.</summary>
        public BaseState StateMachine { get; }

        public ResponseHolder<T> ResponseHolder { get; }

        public new T CurrentResponse => ResponseHolder.CurrentResponse;

        public new T PreviousResponse => ResponseHolder.PreviousResponse;
    }
}
