/*
 * Free-fall state machine that also lets the end of free spins enter respin recovery. A collapse
 * still running when free spins end then goes through RespinRecovery and on to BeginRespin.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot
{
    using Monosyne;
    using global::ReelsEngine.BaseGame;
    using global::ReelsEngine.BaseGame.StateMachine;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.FreeFallSlot.Transitions;

    internal class GameStateMachineWithRecovery<TResponse> : FreeFallGameStateMachine<TResponse> where TResponse : SpinResponseEx
    {
        public EndFreeSpinToRespinRecovery<TResponse> EndFreeSpinToRespinRecovery { get; private set; }

        public GameStateMachineWithRecovery(Game game, IFramePulse pulse, ISpinRequestor<TResponse> spinRequestor)
            : base(game, pulse, spinRequestor)
        { }

        protected override void CreateTransitions()
        {
            base.CreateTransitions();

            // This test passes only for a response still mid-collapse.
            this.EndFreeSpinToRespinRecovery = new EndFreeSpinToRespinRecovery<TResponse>(this.RespinRecovery, this.ResponseHolder);
            // EndOfFreeSpins is also the target of StopToEndFreeSpinsWithoutCollapsing, which
            // excludes collapsing responses; this transition covers the collapsing case when the
            // machine leaves that state.
            this.EndOfFreeSpins.AddTransition(this.EndFreeSpinToRespinRecovery);
        }
    }
}
