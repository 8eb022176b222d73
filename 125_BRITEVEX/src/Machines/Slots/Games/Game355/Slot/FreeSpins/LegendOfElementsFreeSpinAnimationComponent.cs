/*
 * Customises the free-spin animations for this game. It replaces the lazy animation of the
 * BonusToBeginFreeSpin transition with a zero-length action. It also wraps the base regular and
 * gift free-spin animations in LegendOfElementsSuperStackAnimationAction. Both wrappers share the
 * injected super-stack action builder, and the regular-spin animation component uses that same
 * wrapper.
 */
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using SF.Services.InputService;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.Actions.Animations;
using BRITEVEX.Machines.Slots.Components.Actions.Collections;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Components.Actions.Spin;
using BRITEVEX.Machines.Slots.Components.Actions.Stop;
using BRITEVEX.Machines.Slots.Components.GameEnvironmentModel;
using BRITEVEX.Machines.Slots.Components.UIBackgroundComponents;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.RegularSpins;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.Stop;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.SuperStack;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.UIControls.SlotScreen.ActionViews;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.FreeSpins
{
    internal class LegendOfElementsFreeSpinAnimationComponent : FreespinAnimationComponent
    {
        private readonly LegendOfElementsSuperStackActionBuilderComponent _superStackActionBuilderComponent;

        public LegendOfElementsFreeSpinAnimationComponent(LegendOfElementsSuperStackActionBuilderComponent actionBuilderComponent)
        {
            _superStackActionBuilderComponent = actionBuilderComponent;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The response argument is ignored: the bonus-to-free-spin transition always plays an
            // empty action lasting zero seconds, so it adds no delay.
            GameEnvironment.GameStateMachine.BonusToBeginFreeSpin.SetLazyAnimation(r =>
            {
                return new EmptyIntervalAction(0f);
                
            });
        }

        protected override AbstractIntervalAction CreateFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            // The base animation is built first and becomes the inner action of the super-stack
            // wrapper, so the base plan is kept rather than replaced.
            var innerAction = base.CreateFreeSpinAnimation(apb, response);
            return new LegendOfElementsSuperStackAnimationAction(innerAction, _superStackActionBuilderComponent);
        }

        protected override AbstractIntervalAction CreateGiftFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            // Gift free spins get the same super-stack wrapping as ordinary free spins.
            var innerAction = base.CreateGiftFreeSpinAnimation(apb, response);
            return new LegendOfElementsSuperStackAnimationAction(innerAction, _superStackActionBuilderComponent);
        }

    }
}
