/*
 * Builds the free-spin animations for game 526. OnInitialize hooks three state-machine transitions
 * to lazily built actions: a wait for the watermarks feature, a delay that applies only on the
 * first free spin, and a delay between fast spins. The before-win-lines animation runs the
 * watermark wait, a configured delay and then the base animation, in series. The during-win-lines
 * animation plays, in parallel, icons whose ids are in MultiplierAnticipatorIconIds, then the base
 * animation. AddConfiguration must be called before any of these actions are built, since they all
 * read _configuration.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Linq.Extras;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Animations
{
    public class LucyCruiseFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        /// <summary>
        /// Not readonly because AddConfiguration sets it after construction; it stays null until
        /// then despite the annotation.
        /// </summary>
        [NotNull] private ISlotsComponents526Configuration _configuration;

        [NotNull] private readonly DefaultMultiEngineReelEngineComponent _multiEngineReelEngineComponent;

        public LucyCruiseFreeSpinsAnimationComponent(
            [NotNull] DefaultMultiEngineReelEngineComponent multiEngineReelEngineComponent,
            [NotNull] MachinesEventAggregator machinesEventAggregator,
            [NotNull] ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator,
            reelsAnimationBuilderComponent)
        {
            _multiEngineReelEngineComponent = multiEngineReelEngineComponent;
        }

        public void AddConfiguration([NotNull] ISlotsComponents526Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Animations are registered as factories, so each is built when its transition runs
            // and reads the configuration at that time.
            GameEnvironment.GameStateMachine.StopToBeginFreeSpin.SetLazyAnimation<StopToBeginFreeSpin<SpinResponseEx>>(
                WaitForWatermarksAnimation);
            GameEnvironment.GameStateMachine.BeginFreeSpinToFreeSpin.SetLazyAnimation(
                BuildBeginFreeSpinToFreeSpinAnimation);
            GameEnvironment.GameStateMachine.StopToFreeSpin.SetLazyAnimation(BuildStopToFreeSpinAnimation);
        }

        protected AbstractIntervalAction WaitForWatermarksAnimation()
        {
            // Starts the feature named "WaitWatermarksToEndFeature" through the slot event
            // dispatcher; the free-spin and before-win-lines paths both reuse it.
            return new StartFeatureAction("WaitWatermarksToEndFeature", 0, GameEnvironment.SlotEventDispatcher);
        }

        protected AbstractIntervalAction BuildBeginFreeSpinToFreeSpinAnimation(SpinResponseEx spinResponseEx,
            SpinResponseEx responseEx)
        {
            // The first free spin waits DelayBeforeStartingFreeSpins; every later one gets a
            // zero-length DelayAction.
            var delayBefore = IsFirstFreeSpin(spinResponseEx) ? _configuration.DelayBeforeStartingFreeSpins : 0;
            return RunWithDisabledBottomPanel(new DelayAction(delayBefore));
        }

        protected virtual AbstractIntervalAction BuildStopToFreeSpinAnimation(SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            // Each following free spin waits DelayBetweenFastSpins with the bottom panel disabled.
            return RunWithDisabledBottomPanel(new DelayAction(_configuration.DelayBetweenFastSpins));
        }

        protected virtual bool IsFirstFreeSpin(SpinResponseEx spinResponseEx)
        {
            return new IsFirstFreeSpinsDetectorCommand(spinResponseEx).GetCommandResult<bool>();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeGeneralWinLines()
        {
            // The order is watermark wait, then DelayBeforeWinLinesAnimation, then the base
            // animation; moving the delay ahead of the wait would change the timing seen on
            // screen.
            IActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            builder.Add(WaitForWatermarksAnimation());
            builder.Add(new DelayAction(_configuration.DelayBeforeWinLinesAnimation));
            builder.Add(base.GetFeatureAnimationBeforeGeneralWinLines());
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            List<ReelLinePositionIconInfo> wildsReelLinePositionIconInfos =
                GetWildsIconPositionInfos(CurrentResponse);
            // With no matching icons, no parallel group is added and only the base animation runs.
            if (wildsReelLinePositionIconInfos.Any())
            {
                // Each icon plays on the engine of its own GameFieldIndex.
                IActionBuilder parallelsActions = ParallelActionBuilder.CreateActionBuilder();
                foreach (ReelLinePositionIconInfo animationInfo in wildsReelLinePositionIconInfos)
                {
                    // ReelEngines is indexed by GameFieldIndex, so every icon's field index must
                    // be within that list.
                    ReelEngine engine =
                        _multiEngineReelEngineComponent.ReelEngines[animationInfo.GameFieldIndex];
                    parallelsActions.Add(new PlayIconAnimationAction(engine, animationInfo));
                }

                actionBuilder.AppendBuilder(parallelsActions);
            }

            // Appended after the icon group, so the base win-line animation comes after the icon
            // animations in the series.
            actionBuilder.Add(base.GetFeatureAnimationDuringGeneralWinLines());
            return actionBuilder.Build();
        }

        private List<ReelLinePositionIconInfo> GetWildsIconPositionInfos(SpinResponseEx currentResponse)
        {
            // Selects icons from the current response's win lines whose ids are in
            // MultiplierAnticipatorIconIds.
            return new GetReelLinePositionIconInfosByIconIdFromWinLinesCommand(currentResponse,
                _configuration.MultiplierAnticipatorIconIds).GetCommandResult<List<ReelLinePositionIconInfo>>();
        }
    }
}
