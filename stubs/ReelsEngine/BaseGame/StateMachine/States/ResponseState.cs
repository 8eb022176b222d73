// Stand-in for the reel engine's slot state (ReelsEngine.BaseGame.StateMachine.States.ResponseState<T>): a state of the
// slot's game state machine that is entered and exited with the spin response (and the one before it); its
// subscribers hear Entering/Entered/Exited with and without the responses.
using System;
using Monosyne.Fsm;

namespace ReelsEngine.BaseGame.StateMachine.States
{
    public class ResponseState<T> : BaseState
    {
        public ResponseState(string id) : base(id)
        {
        }

        public T CurrentResponse { get; private set; }

        public T PreviousResponse { get; private set; }

        public event System.Action Entering;
        public event System.Action Entered;
        public event System.Action Exited;
        public event StateParamedAction<T> ParamedEntering;
        public event StateParamedAction<T> ParamedEntered;
        public event StateParamedAction<T> ParamedExited;

        /// <summary>The state is entered with the response (and the one before it).</summary>
        public void Enter(T current, T previous)
        {
            CurrentResponse = current;
            PreviousResponse = previous;
            Entering?.Invoke();
            ParamedEntering?.Invoke(current, previous);
            Entered?.Invoke();
            ParamedEntered?.Invoke(current, previous);
        }

        public void Exit()
        {
            Exited?.Invoke();
            ParamedExited?.Invoke(CurrentResponse, PreviousResponse);
        }
    }
}
