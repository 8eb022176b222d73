/*
 * Builds the animation sequences for the free-spins part of the game and attaches them to the
 * game's state machine. OnInitialize attaches lazy animations to two transitions: free-spin
 * recovery into free spins, and stop into end of free spins. The remaining overrides supply the
 * base component's sequences for entering free spins, starting a spin, before and after win lines,
 * and init into recovery. Most of them play sets of the "StickyWildMultiplier" feature through
 * RunWithDisabledBottomPanel. The end sequence first dispatches an event that lets the indicator
 * component hide its panel early.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.SlotEventDispatcher;
using SlotEventDispatcher.Contracts;
using StateMachineExtensions = BRITEVEX.Machines.Slots.StateMachineExtensions;

namespace BRITEVEX.Machines.Games.Game444.Slot.AnimationComponents
{
    public class MyDearPuppyFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        public MyDearPuppyFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) :
            base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }

        protected override void OnInitialize()
        {
            // The base setup runs first, so the lazy animations below are attached after whatever
            // the base class configures.
            base.OnInitialize();

            var stateMachine = GameEnvironment.GameStateMachine;
            // SetLazyAnimation receives a method rather than a built action, so the recovery
            // sequence is only built when the transition needs it.
            stateMachine.FreeSpinRecoveryToFreeSpin.SetLazyAnimation(StickyWildMultiplierRecovery);
            stateMachine.StopToEndFreeSpin.SetLazyAnimation(EndFreeSpinAnimation);
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // "Anim Set" is added only when the feature data contains
            // "AdditionalSpinIconsAnimationFeatureId". When it is absent, the series has nothing
            // from this call.
            builder.AddSetIfFeatureAvailable("AdditionalSpinIconsAnimationFeatureId", "Anim Set");
            
            return builder.Build();
        }

        /// <summary>
        /// Receives the current and previous responses from the end-of-free-spin transition and
        /// forwards both to the base free-spin animation.
        /// </summary>
        protected AbstractIntervalAction EndFreeSpinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // The steps run in series: the early-hide event, then the base free-spin animation for
            // the final spin, then the sticky-wild "End Set". The indicator panel therefore starts
            // hiding before the last spin's animation plays.
            return new QuickSeriesAction(
                new FuncIntervalAction(OnEndOfFreeSpins),
                BuildFreeSpinAnimation(currentResponse, previousResponse),
                FeaturesEventDto.GetAnimationById("StickyWildMultiplier", "End Set")
                );
        }
        
        private void OnEndOfFreeSpins()
        {
            // The indicator component's panel only hides if this id matches
            // MyDearPuppyEventConstants.EarlyHideFreespinsIndicatorEvent, which is the value its
            // handler checks.
            new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("EarlyHideFreespinsIndicatorEvent")).Execute();
        }

        private AbstractIntervalAction StickyWildMultiplierRecovery()
        {
            // On recovery, the "Intro Set" is played together with the "Recovery Set", so a
            // resumed session also shows the intro that a normal entry plays in
            // BuildBeginFreeSpinToFreeSpin.
            return RunWithDisabledBottomPanel(FeaturesEventDto
                .GetAnimationsById("StickyWildMultiplier",
                    "Intro Set",
                    "Recovery Set"));
        }

        protected override AbstractIntervalAction BuildBeginFreeSpinToFreeSpin()
        {
            return RunWithDisabledBottomPanel(
                FeaturesEventDto.GetAnimationById("StickyWildMultiplier",
                    "Intro Set"));
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            return RunWithDisabledBottomPanel(
                FeaturesEventDto.GetAnimationById("StickyWildMultiplier",
                    "Start Set"));
        }

        protected override AbstractIntervalAction BuildStartSpinAnimation()
        {
            // Unlike the other overrides, this one wraps two actions in the disabled-panel call:
            // the base start-spin animation and the sticky-wild "Transparent Icon Set".
            return RunWithDisabledBottomPanel(
                base.BuildStartSpinAnimation(),
                FeaturesEventDto.GetAnimationById("StickyWildMultiplier",
                    "Transparent Icon Set"));
        }
        
        protected override AbstractIntervalAction BuildInitToFreeSpinRecovery()
        {
            // The regular-spin component starts the same "OpenProgressMapFeature" on init to idle.
            // The map is therefore requested on load whether the game resumes into idle or into
            // free-spin recovery.
            return new StartFeatureAction(
                "OpenProgressMapFeature",
                0,
                GameEnvironment.SlotEventDispatcher);
        }
    }
}
