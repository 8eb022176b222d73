// Stand-in for the reel engine's state handler (ReelsEngine.BaseGame.StateMachine.StateParamedAction): what a response
// state's subscribers are called with, the current response and the one before it.

namespace ReelsEngine.BaseGame.StateMachine
{
    public delegate void StateParamedAction<T>(T current, T previous);
}
