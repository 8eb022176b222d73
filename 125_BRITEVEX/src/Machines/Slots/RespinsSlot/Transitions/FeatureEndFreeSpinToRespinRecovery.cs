/*
 * Replaces the RespinCount test of EndFreeSpinToRespinRecovery with the boolean result of
 * FeatureRespinDetectorCommand built from the current response. All other behaviour comes from the
 * base transition.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  internal class FeatureEndFreeSpinToRespinRecovery<TResponse> : EndFreeSpinToRespinRecovery<TResponse>
    where TResponse : SpinResponseEx
  {
    public FeatureEndFreeSpinToRespinRecovery(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // A new command object is built for each response event that is tested.
      return new FeatureRespinDetectorCommand(re.Response).GetCommandResult<bool>();
    }
  }
}
