/*
 * Feature form of MakeRequestToStopRespins. It fires when the detector reports a respin for the
 * current response, and either there is no previous response or the previous one was also
 * detected.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  internal class FeatureMakeRequestToStopRespins<TResponse> : MakeRequestToStopRespins<TResponse>
    where TResponse : SpinResponseEx
  {
    public FeatureMakeRequestToStopRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // This is the opposite case to FeatureMakeRequestToEndRespins on the current response:
      // detection must be true now rather than false.
      return new FeatureRespinDetectorCommand(re.Response).GetCommandResult<bool>()
        && (PreviousResponse == null || new FeatureRespinDetectorCommand(PreviousResponse).GetCommandResult<bool>());
    }
  }
}
