/*
 * Stop-to-end-respins transition that ends the respin round in either of two cases, each tested on
 * the response of the spin that just stopped.
 */
namespace BRITEVEX.Machines.Games.Game478.Slot.GameStateMachine
{
    using Machines.Networking.Model;
    using Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.Transitions;
    using Monosyne.Fsm;
    using Machines.Slots.RespinsSlot.Transitions;
    using global::ReelsEngine.BaseGame.StateMachine;
    using global::ReelsEngine.BaseGame.StateMachine.Events;
    using System.Linq;

    public class MightySilverDeluxeStopToEndRespins<TResponse> : StopToEndRespins<TResponse> where TResponse : SpinResponseEx
    {
        public MightySilverDeluxeStopToEndRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder) 
                                                    : base(targetState, responseHolder)
        {
        }
        
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // True when no respin follows and the response is either a start-game response or came
            // from a respin, so a game start with no pending respin also ends the round.
            var respinsFinished = !re.Response.Respin.NextSpinWillBeRespin && (re.Response.Spin.IsStartGame || re.Response.Respin.WasRespin);
            // Also ends the round on a respin response carrying a DELAYED_RESPINS trigger, even if
            // NextSpinWillBeRespin is still true.
            var delayedRespinsEnded = re.Response.Respin.WasRespin && re.Response.FeaturesTrigger.ByTriggerType("DELAYED_RESPINS").FirstOrDefault() != null;
            return respinsFinished || delayedRespinsEnded;
        }
    }
}
