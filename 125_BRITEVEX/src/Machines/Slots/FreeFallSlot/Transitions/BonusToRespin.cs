/*
 * Takes the bonus state back into the respin cycle on any response event, then sends the default
 * make-request event.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Transitions
{
    using global::ReelsEngine.BaseGame.ReelNetAPI;
    using Monosyne.Events;
    using global::ReelsEngine.BaseGame.StateMachine;
    using global::ReelsEngine.BaseGame.StateMachine.Events;
    using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

    public class BonusToRespin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusToRespin(Monosyne.Fsm.BaseState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        { }

        protected override void RepostEvent() => this.StateMachine.SendEvent(MakeRequestEvent.Default);

        /// <summary>
        /// Every response event passes, so reaching Bonus is enough to head for BeginRespin.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => true;
    }
}
