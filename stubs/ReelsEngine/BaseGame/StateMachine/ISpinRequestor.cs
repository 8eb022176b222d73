// Stand-in for the reel engine's spin requestor contract (ReelsEngine.BaseGame.StateMachine.ISpinRequestor<T>): what the game
// state machine asks for a spin's response in its MakeRequest state (the slot's state machine component asks the server).
using System.Threading.Tasks;

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial interface ISpinRequestor<T>
    {
        /// <summary>The spin's response; none (default) when the spin was cancelled or gave no response.</summary>
        Task<T> DoRequest();
    }
}
