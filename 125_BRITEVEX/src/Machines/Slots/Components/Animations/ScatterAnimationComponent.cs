/*
 * Sets up the scatter animations. At initialization, the stop-to-scatter transition gets a lazy
 * animation that the base action plan builder makes from the response's win lines, view reels,
 * regular spin config and anticipation config. When the slot state init event arrives, the
 * anticipation check is registered as the "default" animation for MakeRequestToStopScatter through
 * the slot event dispatcher. Both builders are virtual so that subclasses can replace them.
 */
using ReelsEngine.BaseGame.StateMachine.Transitions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.Events;
using Core.Controllers.Infra.Events;
using ReelsEngine.BaseGame.StateMachine;
using static ReelsEngine.BaseGame.ActionPlans;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Components.SlotStateAnimations;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.Slots.Components.Animations;

namespace BRITEVEX.Machines.Slots.Components.Animations
{
    public class ScatterAnimationComponent : AnimationComponentBase
    {
        protected override void OnInitialize()
        {
            var sm = GameEnvironment.GameStateMachine;
            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
            sm.StopToScatter.SetLazyAnimation(r => BuildScatterLineAnimation(apb, r));
        }

        /// <summary>
        /// Used only by the registered stop factory. It reads the anticipation config, spin config
        /// and sound model each time it runs.
        /// </summary>
        protected virtual AbstractIntervalAction CheckAnticipationsBehavior(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            return apb.CheckAnticipationsBehavior(response.ViewReels,
                GameEnvironment.GameConfig.AnticipationConfig, GetRegularSpinConfig(), GetRegularSoundModel());
        }

        protected virtual AbstractIntervalAction BuildScatterLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            return apb.BuildScatterLineAnimation(response.WinLines, response.ViewReels,
                GetRegularSpinConfig(), GameEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel());
        }

        /// <summary>
        /// A SlotStateInitEvent is handled here and returns false without reaching
        /// base.HandleEvent. Every other event goes to the base.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            var slotStateInitEvent = e as SlotStateInitEvent;
            if (slotStateInitEvent != null)
            {
                OnSlotStateInitEvent();
                return false;
            }
            return base.HandleEvent(e);
        }

        private void OnSlotStateInitEvent()
        {
            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();

            // The factory reads CurrentResponse each time it runs, not when it is registered.
            GameEnvironment.SlotEventDispatcher.Dispatch(new RegisterTransitionAnimationEvent(nameof(MakeRequestToStopScatter), "default",
                () => CheckAnticipationsBehavior(apb, CurrentResponse)));
        }
    }
}
