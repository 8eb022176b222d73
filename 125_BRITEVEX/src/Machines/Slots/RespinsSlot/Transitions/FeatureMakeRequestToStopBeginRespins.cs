/*
 * Feature form of MakeRequestToStopBeginRespins. It reads respin counts through
 * FeatureRespinCountCommand, called with "CURRENT" and 0, for both the current and the previous
 * response.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Respin;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  internal class FeatureMakeRequestToStopBeginRespins<TResponse> : MakeRequestToStopBeginRespins<TResponse>
    where TResponse : SpinResponseEx
  {
    public FeatureMakeRequestToStopBeginRespins(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // Both counts are computed before the null check on PreviousResponse below.
      int respinCount = new FeatureRespinCountCommand(re.Response, "CURRENT", 0).GetCommandResult<int>();
      int previousRespinCount = new FeatureRespinCountCommand(PreviousResponse, "CURRENT", 0).GetCommandResult<int>();
      // The count must be positive and must not have dropped: previous 2 with current 3 fires,
      // previous 3 with current 3 fires, and previous 3 with current 2 does not.
      return respinCount > 0 && (PreviousResponse == null || respinCount >= previousRespinCount);
    }
  }
}
