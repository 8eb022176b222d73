/*
 * Replaces the RespinCount test of GiftSpinRecoveryToRespinsRecovery with the boolean result of
 * FeatureRespinDetectorCommand on the current response. Apart from that test, the transition
 * behaves like its base.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  internal class FeatureGiftSpinRecoveryToRespinsRecovery<TResponse> : GiftSpinRecoveryToRespinsRecovery<TResponse>
    where TResponse : SpinResponseEx
  {
    public FeatureGiftSpinRecoveryToRespinsRecovery(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // The gift flag is not rechecked here; only the detector result on the current response
      // decides.
      return new FeatureRespinDetectorCommand(re.Response).GetCommandResult<bool>();
    }
  }
}
