/*
 * Regular-spin animation for this game, built on the older data-driven regular-spin component. It
 * registers a lazy init-to-idle animation that shows the progressive meter's recovery state and
 * takes its pre-win-lines step from the shared command. It dispatches the win amount during
 * general win lines when the stacked wild multiplier is available, and appends the wild-multiplier
 * end action after the base regular and autospin line animations. Bonus-to-idle plays the
 * progressive meter first, then the sound and general win lines together, then the per-line sets
 * only outside autospins.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.RreeSpinFlow;
using ReelsEngine.BaseGame.StateMachine.Transitions;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.Animations
{
    public class SecretAgentRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponentOld
    {
        public SecretAgentRegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent) { }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // A method group is passed, not a built action, so FeaturesEventDto is read when the
            // transition asks for its animation, not during initialization.
            GameEnvironment.GameStateMachine.InitToIdle.SetLazyAnimation(BuildInitToIdleAnimation);
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // A new command is built on every call, so each spin gets an action built from the
            // FeaturesEventDto held at that moment.
            return new SecretAgentGetAnimationBeforeWinLinesCommand(FeaturesEventDto, GameEnvironment.SlotEventDispatcher).GetCommandResult();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            // The same dispatch is used in the free-spins component, so the win amount is pushed
            // during the general win lines in both modes.
            return FeaturesEventDto.IsFeatureAvailable("StackWildMultiplierFeature") ?
                (AbstractIntervalAction)
                new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new WinAmountEvent(StateMachine.Stop.CurrentResponse.WinAmount, true)) :
                new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction BuildRegularLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse, bool playGeneralWinAfterBonus = true)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // The base line animation runs to its end before the multiplier end action, so the end
            // action plays after every win line.
            actionBuilder.Add(base.BuildRegularLineAnimation(currentResponse, previousResponse, playGeneralWinAfterBonus));
            actionBuilder.Add(SecretAgentUtils.GetWildMultiplierEndAction(FeaturesEventDto));
            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildAutospinsLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // For autospins the same ordering applies: base autospin lines first, then the
            // multiplier end action.
            actionBuilder.Add(base.BuildAutospinsLineAnimation(currentResponse, previousResponse));
            actionBuilder.Add(SecretAgentUtils.GetWildMultiplierEndAction(FeaturesEventDto));
            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildBonusToIdleAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var winLine = FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");

            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // The progressive meter animation is placed before the win lines in the series.
            if (FeaturesEventDto.IsAnyFeatureAvailable("ProgressiveMeterFeatureId"))
            {
                actionBuilder.Add(FeaturesEventDto.GetAnimationById("ProgressiveMeterFeatureId", "Anim Set"));
            }

            if (winLine.IsAvailable)
            {
                // ParallelInterval starts the emotion sound and the general win lines at the same
                // time.
                actionBuilder.Add(new ParallelInterval(
                    PushEmotionSound(currentResponse.WinAmount),
                    FeaturesEventDto.GetAnimationById(winLine.Id, "General win lines Set"))
                    );

                // During autospins only the general win-lines set plays. Otherwise the per-line
                // set with sounds plays, followed by the repeated silent set.
                if (!GameEnvironment.SlotState.IsAutospins)
                {
                    actionBuilder.Add(FeaturesEventDto.GetAnimationById(winLine.Id, "Per win line animation with sounds Set"));
                    actionBuilder.Add(FeaturesEventDto.GetAnimationById(winLine.Id, "Repeated per win line silent animation Set"));
                }
                    
            }

            return actionBuilder.Build();
        }

        private AbstractIntervalAction BuildInitToIdleAnimation()
        {
            // When the feature is not available, an empty action gives the init-to-idle transition
            // something to run.
            return FeaturesEventDto.IsFeatureAvailable("ProgressiveMeterFeatureId") ?
                FeaturesEventDto.GetAnimationById("ProgressiveMeterFeatureId", "Recovery Set") :
                new EmptyIntervalAction();
        }
    }
}
