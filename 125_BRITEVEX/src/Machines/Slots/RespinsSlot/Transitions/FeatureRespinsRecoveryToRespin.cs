/*
 * Feature form of RespinsRecoveryToRespin. The detector command's result on the current response
 * replaces the RespinCount check. The base override of RepostEvent still sends a new SpinEvent.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  internal class FeatureRespinsRecoveryToRespin<TResponse> : RespinsRecoveryToRespin<TResponse>
    where TResponse : SpinResponseEx
  {
    public FeatureRespinsRecoveryToRespin(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // PreviousResponse is not consulted, so any response the detector accepts is enough.
      return new FeatureRespinDetectorCommand(re.Response).GetCommandResult<bool>();
    }
  }
}
