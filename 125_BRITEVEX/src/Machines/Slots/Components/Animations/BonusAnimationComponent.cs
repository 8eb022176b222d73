/*
 * Sets up the base game's bonus animations. OnInitialize gives the StopToBonus transition a
 * factory that turns each spin response into a bonus win-line animation. When the slot state
 * initializes, the component dispatches an event that registers an anticipation animation for the
 * "MakeRequestToStopBonus" transition under the "default" key.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;

namespace BRITEVEX.Machines.Slots.Components.Animations
{
    public class BonusAnimationComponent : AnimationComponentBase
    {
        protected override void OnInitialize()
        {
            var stateMachine = GameEnvironment.GameStateMachine;
            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
            // A factory goes in rather than a built action, so nothing is built at initialization.
            // The spin response the transition supplies reaches CreateBonusAnimation on each use.
            StateMachineExtensions.SetLazyAnimation(stateMachine.StopToBonus, r => CreateBonusAnimation(apb, r));
        }

        /// <summary>
        /// Subclasses can override this to change the bonus animation. The base version uses the
        /// response's win lines and view reels with the regular spin config and sound model.
        /// </summary>
        protected virtual AbstractIntervalAction CreateBonusAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            return apb.BuildBonusLineAnimation(response.WinLines, response.ViewReels, GetRegularSpinConfig(), GameEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel());
        }

        protected override bool HandleEvent(IEvent e)
        {
            // This event is handled here and returns false without going to the base handler.
            // Every other event goes to the base handler.
            if (e is SlotStateInitEvent)
            {
                OnSlotStateInitEvent();
                return false;
            }
            return base.HandleEvent(e);
        }

        private void OnSlotStateInitEvent()
        {
            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
            // The lambda reads CurrentResponse when the animation is requested, not at
            // registration, so it always uses the response active at that moment.
            GameEnvironment.SlotEventDispatcher.Dispatch(new RegisterTransitionAnimationEvent("MakeRequestToStopBonus", "default",
                () => apb.CheckAnticipationsBehavior(CurrentResponse.ViewReels, GameEnvironment.GameConfig.AnticipationConfig, GetRegularSpinConfig(), GetRegularSoundModel())));
        }
    }
}
