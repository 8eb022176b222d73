/*
 * Progressive meter feature for this game. A detector fires on slot start or on progress movement
 * in the main bet range, a data builder produces ProgressiveMeterDto values, and the action source
 * animates a progress bar attached under the root scene's progress_holder. When the meter fills,
 * the action source dispatches ShowBaccaratActionEvent and resets the bar to the final progress. A
 * separate locker component hooks the StopAutospins event and keeps its touch area disabled during
 * free spins, during autospins, or once the progressive is unlocked.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ProgressiveMeter;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ProgressiveMeter;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game491.Slot.ProgressiveFeature
{
    public class BaccaratProgressiveFeatureSet : FeatureSetBase
    {
        public override string Id => "ProgressiveMeterFeatureId";

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // ConditionMode.Or means either detector alone triggers the feature, so it also runs
            // on slot start and not only when progress moves.
            return new CompositeFeatureDetector(ConditionMode.Or,
                new StartSlotFeatureDetector(),
                new ProgressMoveDetector(BetRangeType.Main));
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new ProgressiveMeterDataBuilder(BetRangeType.Main, 500f);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new BaccaratProgressiveMeterActionSource();
        }
    }

    public class BaccaratProgressiveLockerComponent : SegmentationTotalBetProgressiveLockerComponent
    {
        public BaccaratProgressiveLockerComponent(IBetRange betRange, BetCalculator betCalculator, Slots.Components.Segmentation.ITotalBetSegmentation totalBetSegmentation, Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet compositeTotalBet) : base(betRange, betCalculator, totalBetSegmentation, compositeTotalBet)
        {
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Removed again in OnStop; without that, the handler would stay attached to the slot
            // state after the component stops.
            GameEnvironment.SlotState.StopAutospins += EnableProgressiveTouchArea;
        }

        protected override void OnStop()
        {
            GameEnvironment.SlotState.StopAutospins -= EnableProgressiveTouchArea;
            base.OnStop();
        }

        protected override bool IsProgressiveTouchAreaCanBeEnabled()
        {
            // The area can be enabled only when the next spin is not a free spin, the progressive
            // is still locked and no autospins run; any one of these keeps it disabled.
            return !(CurrentResponse.Spin.NextSpinWillBeFreeSpin || IsProgressiveUnlocked || GameEnvironment.SlotState.IsAutospins);
        }
    }

    public class BaccaratProgressiveMeterActionSource : FeatureActionSourceBase
    {
        private ControlNode _progressBarControl;
        private ProgressBarNode _progressBar;
        private ControlNode _animProgressAction;
        private ControlNode _progressBarFilledSound;
        private ISlotEventDispatcher _eventDispatcher;

        /// <summary>
        /// Maps each animation set name to the function that builds its action; "Recovery Set" sets
        /// the bar directly instead of animating it.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Anim Set", ProgressPanelAnimationFunc},
                {"Recovery Set", RestoreProgressiveCollectionFunc}
            };
        }

        /// <summary>
        /// Must run before either animation function, since both use the nodes and the dispatcher
        /// stored here. If the root scene has no progress_holder, the bar scene is still created
        /// but never attached.
        /// </summary>
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _eventDispatcher = featureInitializeContext.EventDispatcher;

            var progressBarScene = featureInitializeContext.SceneFactory.CreateAndInitialize<AbstractNode>("slot/popups/progressBar/scene.object");
            _progressBarControl = progressBarScene.BfSearch<ControlNode>("states_bar");
            _progressBarFilledSound = progressBarScene.BfSearch<ControlNode>("finish_meter");

            _animProgressAction = _progressBarControl.BfSearch<ControlNode>("action");
            _progressBar = _progressBarControl.BfSearch<ProgressBarNode>("progress_bar");

            var rootScene = featureInitializeContext.RootScene;

            var progressHolder = rootScene.BfSearch<ContainerNode>("progress_holder");
            progressHolder?.AddChild(progressBarScene);
        }

        /// <summary>
        /// Builds two steps that run in series. The first animates the bar from PreviousProgress to
        /// CurrentProgress over 500 ms while the action node plays anim. If the meter did not fill,
        /// the action node is hidden after 500 ms; if it did, the filled sound plays instead. The
        /// second step exists only when the meter is filled. It dispatches the show event while
        /// waiting for the bar's hide state, then sets the bar to FinalProgress of ProgressSize and
        /// returns both nodes to default.
        /// </summary>
        private AbstractIntervalAction ProgressPanelAnimationFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            ProgressiveMeterDto progressiveMeterDto = (ProgressiveMeterDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var isProgressFilled = IsProgressFilled(progressiveMeterDto);

            return new SeriesAction(
                new ParallelInterval(
                    new AnimateProgressBarValueAction(_progressBar, progressiveMeterDto.PreviousProgress,
                        progressiveMeterDto.CurrentProgress, 500f),
                    new AnimationActions.StateMachine.ChangeStateAction("anim", () => _animProgressAction.StateMachine, false),
                    new SeriesAction(
                        new AnimationActions.DelayAction(500f),
                        !isProgressFilled
                            ? (AbstractIntervalAction) new AnimationActions.StateMachine.ChangeStateAction("hide",
                                () => _animProgressAction.StateMachine)
                            : new EmptyIntervalAction()
                    ),
                    !isProgressFilled
                        ? (AbstractIntervalAction) new EmptyIntervalAction()
                        : new AnimationActions.StateMachine.ChangeStateAction(
                            "play", () => _progressBarFilledSound.StateMachine, false)
                ),
                !isProgressFilled
                    ? (AbstractIntervalAction) new EmptyIntervalAction()
                    : new ParallelInterval(
                        new FuncIntervalAction(() => _eventDispatcher.Dispatch(new SimpleEventWithId(BaccaratGame.BaccaratComponent.ShowBaccaratActionEvent)), true),
                        new SeriesAction(
                            new AnimationActions.StateMachine.WaitStateAction("hide", () => _progressBarControl.StateMachine),
                            new FuncIntervalAction(
                                () => _progressBar.Numeric.SetValues(0, progressiveMeterDto.FinalProgress, progressiveMeterDto.ProgressSize),
                                true),
                            new AnimationActions.StateMachine.ChangeStateAction("default", () => _progressBarControl.StateMachine),
                            new AnimationActions.StateMachine.ChangeStateAction("default", () => _animProgressAction.StateMachine))
                    )
            );
        }

        /// <summary>
        /// Sets the bar straight to CurrentProgress of ProgressSize, with no animation, sound or
        /// event.
        /// </summary>
        private AbstractIntervalAction RestoreProgressiveCollectionFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            ProgressiveMeterDto progressiveMeterDto = (ProgressiveMeterDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            return new FuncIntervalAction(() => _progressBar.Numeric.SetValues(0, progressiveMeterDto.CurrentProgress, progressiveMeterDto.ProgressSize), true);
        }

        /// <summary>
        /// Filled means final progress is zero while current progress equals the previous size. For
        /// example, previous size 10, current 10 and final 0 gives true; current 9, or final 3,
        /// gives false.
        /// </summary>
        private bool IsProgressFilled(ProgressiveMeterDto dto)
        {
            return dto.FinalProgress == 0 && dto.CurrentProgress == dto.PreviousProgressSize;
        }
    }
}
