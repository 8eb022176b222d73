/*
 * Feature form of StopToBeginRespins. Current and previous respin counts come from
 * FeatureRespinCountCommand, called with "CURRENT" and 0, in place of RespinCount.
 */
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Respin;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  internal class FeatureStopToBeginRespins<TResponse> 
    : StopToBeginRespins<TResponse>
    where TResponse : SpinResponseEx  
  {
    public FeatureStopToBeginRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
        // Both counts are read before the null check on PreviousResponse below, using the same
        // arguments as FeatureMakeRequestToStopBeginRespins.
        int respinCount = new FeatureRespinCountCommand(re.Response, "CURRENT", 0).GetCommandResult<int>();
        int previousRespinCount = new FeatureRespinCountCommand(PreviousResponse, "CURRENT", 0).GetCommandResult<int>();
        // Fires for a positive count that is not lower than before: previous 1 with current 1
        // fires, previous 0 with current 2 fires, and previous 2 with current 1 does not.
        return respinCount > 0 && (PreviousResponse == null || respinCount >= previousRespinCount);
    }
  }
}
