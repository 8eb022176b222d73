/*
 * Response transition that fires when the respin detector reports no respin for the current
 * response but did report one for the previous response, and the current free spins are flagged
 * IsBegin.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  public class FeatureEndOfRespinsToBeginFreeSpin<TResponse> : ResponseTransition<TResponse>
    where TResponse : SpinResponseEx
  {
    public FeatureEndOfRespinsToBeginFreeSpin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // All three checks must hold, so the transition fires only on the response where detection
      // changes from true to false and free spins begin at that point. PreviousResponse is passed
      // to the command as it stands.
      return !new FeatureRespinDetectorCommand(re.Response).GetCommandResult<bool>()
        && new FeatureRespinDetectorCommand(PreviousResponse).GetCommandResult<bool>()
        && re.Response.FreeSpins.IsBegin;
    }
  }
}
