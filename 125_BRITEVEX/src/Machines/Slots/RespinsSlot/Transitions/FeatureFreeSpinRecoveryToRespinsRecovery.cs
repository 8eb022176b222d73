/*
 * Replaces the RespinCount test of FreeSpinRecoveryToRespinsRecovery with the boolean result of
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
  internal class FeatureFreeSpinRecoveryToRespinsRecovery<TResponse> : FreeSpinRecoveryToRespinsRecovery<TResponse>
    where TResponse : SpinResponseEx
  {
    public FeatureFreeSpinRecoveryToRespinsRecovery(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // Neither PreviousResponse nor the free spins data are consulted; only the detector result
      // decides.
      return new FeatureRespinDetectorCommand(re.Response).GetCommandResult<bool>();
    }
  }
}
