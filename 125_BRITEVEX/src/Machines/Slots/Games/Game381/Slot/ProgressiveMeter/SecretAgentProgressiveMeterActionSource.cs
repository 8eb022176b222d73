/*
 * Animates this game's progressive meter: the prize-pool text counts up, highlight and shimmer
 * effects play, and the progress bar moves. It can also restore the meter instantly. OnInitialize
 * must run first, because it finds the text and effect nodes that both action builders use. Both
 * builders read their values from a ProgressiveMeterWithPrizePoolDto and format amounts with one
 * shared cash-range formatter.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ProgressiveMeter;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ProgressiveMeter;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.Progressibe;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.AnimationActions.Text;
using Monosyne.Actions;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.ProgressiveMeter
{
    public class SecretAgentProgressiveMeterActionSource : ProgressiveMeterActionSource
    {
        /// <summary>
        /// One formatter serves both the animated count and the final text, so the two display the
        /// same format.
        /// </summary>
        private readonly SimpleCashRangeFormatContainer _rangeFormatContainer;
        /// <summary>
        /// These node fields are null until OnInitialize runs.
        /// </summary>
        private ControlNode _txtWin;
        private ControlNode _highlight;
        private ControlNode _shimmer;

        public SecretAgentProgressiveMeterActionSource()
        {
            _rangeFormatContainer = new SimpleCashRangeFormatContainer();
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            var finalContext = (FeatureInitializeContext) featureInitializeContext;

            // Nodes are found by breadth-first search over the whole root scene, so the first node
            // with each name is used.
            _txtWin = finalContext.RootScene.BfSearch<ControlNode>("txt_win");
            _highlight = finalContext.RootScene.BfSearch<ControlNode>("highlight");
            _shimmer = finalContext.RootScene.BfSearch<ControlNode>("shimmer");
        }

        /// <summary>
        /// Builds a sequence: reset the indicator to default, run all meter effects in parallel,
        /// write the exact final prize text, then put the indicator into "anim". The parallel group
        /// ends when its longest branch ends. The text count and the bar move share
        /// ProgressMoveDuration, so they finish together.
        /// </summary>
        protected override AbstractIntervalAction AnimateProgressiveMeterFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            // The cast throws if the current view DTO is a different type.
            var currentViewDto = (ProgressiveMeterWithPrizePoolDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            // The indicator is looked up each time the meter animates, not cached like the other
            // nodes.
            var flyPlace = ProgressBarPanel.FindById<ControlNode>("indicator");

            // _txtWin is passed directly to AnimateTextProgressAction when the action is built,
            // while the other nodes' state machines are read later through lambdas.
            return new SeriesAction(
                new ChangeStateAction("default", () => flyPlace.StateMachine, true),
                new ParallelInterval(
                    new SeriesAction(
                        new WaitStateAction("anim", () => _highlight.StateMachine),
                        new ChangeStateAction("default", () => _highlight.StateMachine, true)),
                    new SeriesAction(
                        new WaitStateAction("anim", () => _shimmer.StateMachine),
                        new ChangeStateAction("default", () => _shimmer.StateMachine, true)),
                    new AnimateTextProgressAction(_txtWin, currentViewDto.PreviousPrizePool,
                                                  currentViewDto.CurrentPrizePool, currentViewDto.ProgressMoveDuration,
                                                  _rangeFormatContainer),
                    new SeriesAction(
                        new WaitStateAction("anim", () => _txtWin.StateMachine),
                        new ChangeStateAction("default", () => _txtWin.StateMachine, true)),
                                        GetProgressPanelAnimationAction(
                        ProgressBarPanel, ProgressBar,
                        currentViewDto.PreviousProgress, currentViewDto.CurrentProgress,
                        currentViewDto.ProgressSize, currentViewDto.ProgressMoveDuration,
                        currentViewDto.PreviousProgressSize
                        )
                    ),
                new ChangeTextAction(_rangeFormatContainer.Format(currentViewDto.CurrentPrizePool), () => _txtWin, true),
                new ChangeStateAction("anim", () => flyPlace.StateMachine, true)
                );
        }

        /// <summary>
        /// Restores the meter without animation: the formatted current prize text and the bar
        /// values are applied together in parallel.
        /// </summary>
        protected override AbstractIntervalAction RestoreProgressiveCollectionFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var currentViewDto = (ProgressiveMeterWithPrizePoolDto) featureBuilderViewInfo.CurrentFeatureViewDto;

            return new ParallelInterval(
                new ChangeTextAction(_rangeFormatContainer.Format(currentViewDto.CurrentPrizePool), () => _txtWin, false),
                new FuncIntervalAction(
                    () =>
                        ProgressBar.Numeric.SetValues(0, currentViewDto.CurrentProgress, currentViewDto.ProgressSize))
                );
        }
    }
}
