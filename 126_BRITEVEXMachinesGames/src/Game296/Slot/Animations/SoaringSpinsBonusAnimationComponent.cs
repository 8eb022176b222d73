/*
 * Registers the animation for the MakeRequestToStopBonus transition when the slot state is
 * initialized. Reels are stopped using the game's respin-aware stop plan. Reels that the previous
 * response marked as restored during a respin are excluded from the stop.
 */
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;

namespace BRITEVEX.Machines.Games.Game296.Slot.Animations
{
    internal class SoaringSpinsBonusAnimationComponent : BonusAnimationComponent
    {
        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            // The init event is handled here and false is returned without passing it to the base
            // handler.
            if (e is SlotStateInitEvent)
            {
                OnSlotStateInitEvent();
                return false;
            }

            return base.HandleEvent(e);
        }

        private void OnSlotStateInitEvent()
        {
            // Both references are captured once. The lambda below reads the responses and configs
            // only when the animation is built, so it always uses the state current at that
            // moment.
            SoaringSpinsActionPlanBuilder sapb = GameEnvironment.GetActionPlanBuilder<SoaringSpinsActionPlanBuilder>();
            GameStateMachine<SpinResponseEx> sm = GameEnvironment.GameStateMachine;

            // Excluded reels come from the previous response, meaning the reels held over from the
            // request that triggered the respin. The current response's RespinCount, lines and
            // view reels drive the stop plan.
            GameEnvironment.SlotEventDispatcher.Dispatch(new RegisterTransitionAnimationEvent("MakeRequestToStopBonus", "default", () => sapb.BuildStopBonusRespinPlan(
                CurrentResponse.WinLines, 
                CurrentResponse.ViewReels, 
                GameEnvironment.GameConfig.AnticipationConfig, 
                GetRegularSpinConfig(), 
                GetRegularSoundModel(), 
                CurrentResponse.RespinCount,
                SoaringSpinsUtils.GetExcludedReels(sm.MakeRequest.PreviousResponse, Params.SlotColumns))));
        }
    }
}
