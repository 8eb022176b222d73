/*
 * Feature form of MakeRequestToEndRespins. It fires when the detector reports no respin now, and
 * either there is no previous response or the detector reported a respin for it.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  internal class FeatureMakeRequestToEndRespins<TResponse> : MakeRequestToEndRespins<TResponse>
    where TResponse : SpinResponseEx
  {
    public FeatureMakeRequestToEndRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // When detection goes from true to false, the transition fires. When it was false on both
      // responses, it does not. With no previous response, only the current result counts.
      return !(new FeatureRespinDetectorCommand(re.Response).GetCommandResult<bool>()) 
        && (PreviousResponse == null || new FeatureRespinDetectorCommand(PreviousResponse).GetCommandResult<bool>());
    }
  }
}
