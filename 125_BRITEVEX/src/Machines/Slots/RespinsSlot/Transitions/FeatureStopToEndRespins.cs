/*
 * Feature form of StopToEndRespins. It fires when the detector reports no respin now, and either
 * there is no previous response or the previous one was detected.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  internal class FeatureStopToEndRespins<TResponse> : StopToEndRespins<TResponse>
    where TResponse : SpinResponseEx
  {
    public FeatureStopToEndRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // This test is the same as FeatureMakeRequestToEndRespins, so both source states use one
      // rule. When detection is false on both responses, the transition does not fire.
      return !(new FeatureRespinDetectorCommand(re.Response).GetCommandResult<bool>()) 
        && (PreviousResponse == null || new FeatureRespinDetectorCommand(PreviousResponse).GetCommandResult<bool>());
    }
  }
}
