/*
 * Feature form of InitToRespinsRecovery. It keeps the rule that FeatureFreeSpins.Count must be
 * zero, but swaps the RespinCount check for FeatureRespinDetectorCommand.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Events;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;

namespace BRITEVEX.Machines.Slots.RespinsSlot.Transitions
{
  internal class FeatureInitToRespinsRecovery<TResponse> : InitToRespinsRecovery<TResponse>
    where TResponse : SpinResponseEx
  {
    public FeatureInitToRespinsRecovery(BaseState targetState, ResponseHolder<TResponse> responseHolder)
      : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
      // The count check comes first, so when free spins remain, && short-circuits and the detector
      // command is never built.
      return re.Response.FreeSpins.Count == 0 && new FeatureRespinDetectorCommand(re.Response).GetCommandResult<bool>();
    }
  }
}
