/*
 * Builds this game's free-spin animation plans around sticky wilds with overlay id 114, and does
 * all overlay work through the icon animator component's WildActivator. Sticky overlays are
 * rebuilt from the response's restored icon indexes at start and on each MakeRequest entry, and
 * they are removed when free spins stop. The start-spin plan first plays transforms for newly
 * stuck and released wilds and then runs WaitForTransformAction, which the sound component also
 * listens to. The scatter and line plans add the progress bar, a sticky-to-scatter conversion and
 * a highlight of stickies that lie on winning lines.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Easing;
using Monosyne.Actions.Interval;
using Monosyne.Scene;
using Monosyne.Scene.Actions;
using ReelsEngine;
using ReelsEngine.AnimatableIcon;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine.States;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.General.IconModel;
using ReelsEngine.General.Screens.Event;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.Actions.Animations;
using BRITEVEX.Machines.Slots.Components.ProgressPanel;
using BRITEVEX.Machines.Slots.Components.ProgressPanel.Obsolete;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.StickyIcons;

namespace BRITEVEX.Machines.Slots.Games.Game348.Slot
{
    internal class DespicableWolfFreeSpinsAnimationComponent : FreespinAnimationComponent
    {
        private readonly ProgressPanelComponent _progressPanel;
        private readonly DespicableWolfIconAnimatorComponent _stickyAnimatorComponent;

        /// <summary>
        /// This wait action is shared with the sound component. Its Skip flag starts true, is
        /// cleared only when sticky transforms are queued, and is set back to true by the last step
        /// of each transform chain.
        /// </summary>
        public global::ReelsEngine.BaseGame.WaitAction WaitForTransformAction { get; private set; }

        public DespicableWolfFreeSpinsAnimationComponent(
            ProgressPanelComponent progressPanel,
            DespicableWolfIconAnimatorComponent iconAnimatorComponent)
        {
            _progressPanel = progressPanel;
            _stickyAnimatorComponent = iconAnimatorComponent;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            WaitForTransformAction = new global::ReelsEngine.BaseGame.WaitAction() {Skip = true};
        }

        protected override void OnStart()
        {
            base.OnStart();
            // This runs once with the start-game response and no previous response, so a resumed
            // session shows its stickies before the first spin. Later responses arrive through
            // ParamedEntered.
            RestoreStickyWilds(StartGameResponse, null);
            StateMachine.MakeRequest.ParamedEntered += RestoreStickyWilds;
            GameEnvironment.SlotState.StopFreeSpins += RemoveStickyWilds;
        }

        protected override void OnStop()
        {
            base.OnStop();
            StateMachine.MakeRequest.ParamedEntered -= RestoreStickyWilds;
            GameEnvironment.SlotState.StopFreeSpins -= RemoveStickyWilds;
        }

        /// <summary>
        /// The response argument is ignored. The method stops all sticky overlays and then removes
        /// them.
        /// </summary>
        private void RemoveStickyWilds(Networking.Model.SpinResponseEx response)
        {
            _stickyAnimatorComponent.WildActivator.StopAllAnimations();
            _stickyAnimatorComponent.WildActivator.RemoveAnimations();
        }

        private void RestoreStickyWilds(Networking.Model.SpinResponseEx current,
            Networking.Model.SpinResponseEx previous)
        {
            // Only the start-game response or a response during regular free spins is handled. The
            // response that begins free spins is left to CreateStickyWildAnimation, and a response
            // without restored indexes changes nothing.
            if ((current is Networking.Model.StartGameResponseEx || GameEnvironment.SlotState.IsRegularFreespins) &&
                !current.FreeSpins.IsBegin && current.RestoredIconsIndexes != null)
            {
                var actualIcons = DespicableWolfUtils.ConvertIconsIndexes(current.RestoredIconsIndexes).ToArray();
                var previousIcons = new int[] { };
                // Previous indexes count only if the previous response still had free spins.
                // Otherwise every current index is treated as new.
                if (previous != null && previous.RestoredIconsIndexes != null &&
                    previous.FreeSpins.Count > 0)
                {
                    previousIcons = DespicableWolfUtils
                        .ConvertIconsIndexes(previous.RestoredIconsIndexes).ToArray();
                }

                var freeStickies = new List<int>();

                // These are cells that should be sticky but have no id-114 sticky entity on the
                // reels. They are added later even if the previous response already listed them.
                foreach (var index in actualIcons)
                {
                    var point = ReelsProbe.GetReelLine(index, GameEnvironment.ReelConfig);
                    var iconEntity = GameEnvironment.ReelEngine.GetStickyIconEntity(point.X, point.Y, 114);
                    if (iconEntity == null)
                    {
                        freeStickies.Add(index);
                    }
                }

                // For example, actual {3,7,9}, previous {3,7} and cell 3 lacking an entity give
                // {9} from Except and {9,3} after Union, so cell 7 is left untouched.
                var totalIndexToAnimate = actualIcons.Except(previousIcons).Union(freeStickies);
                foreach (var index in totalIndexToAnimate)
                {
                    var point = ReelsProbe.GetReelLine(index, GameEnvironment.ReelConfig);
                    _stickyAnimatorComponent.WildActivator.StickOnAnimation(point.X, point.Y, 114);
                    // StopAnimation follows StickOnAnimation in the same step with no pause
                    // between them. CreateStickyWinAnimation, by contrast, waits one animation
                    // duration between the two calls.
                    _stickyAnimatorComponent.WildActivator.StopAnimation(point.X, point.Y, 114);
                }
            }
        }

        /// <summary>
        /// The steps run in series: a pause of 150, the progress bar, the conversion of stickies to
        /// scatters measured against the previous response, and then the scatter line action. The
        /// line action receives the grid points of wilds that are the same in both responses.
        /// </summary>
        protected override AbstractIntervalAction CreateScatterAnimation(BaseActionPlanBuilder apb,
            Networking.Model.SpinResponseEx response)
        {
            return new SeriesAction(new EmptyIntervalAction(150),
                _progressPanel.CreateProgressBarAnimation(response, GameEnvironment.FreeSpinSoundModel),
                DespicableWolfUtils.BuildStickyToScatterAction(response, StateMachine.MakeRequest.PreviousResponse,
                    GameEnvironment.ReelConfig, GameEnvironment.IconModel, _stickyAnimatorComponent.WildActivator),
                new DespicableWolfScatterLineAction(
                    GameEnvironment.ReelEngine,
                    response.ViewReels,
                    response.WinLines,
                    GameEnvironment.LineModel,
                    GameEnvironment.LineRenderObject,
                    GetRegularSpinConfig(),
                    "repeated",
                    GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(),
                    Params.ScatterIcons,
                    DespicableWolfUtils.GetSameWilds(response, StateMachine.MakeRequest.PreviousResponse).Select(w =>
                        ReelsProbe.GetReelLine(w, GameEnvironment.ReelConfig)).ToList(),
                    _stickyAnimatorComponent.WildActivator));
        }

        /// <summary>
        /// The passed spinConfig and soundModel are ignored in favour of the regular spin config
        /// and sound model, matching the stop action of the regular spin component.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(Networking.Model.SpinResponseEx response,
            ISpinConfig spinConfig,
            IReelSoundModel soundModel)
        {
            return new DespicableWolfSlotStopAction(GameEnvironment.ReelEngine, response.ViewReels,
                GetRegularSpinConfig(), GameEnvironment.GameConfig.AnticipationConfig,
                GetRegularSoundModel(), GameEnvironment.AnticipatorActivator, Params.BonusIcons);
        }

        /// <summary>
        /// The sticky wild step, which may be an empty action, finishes before the reels are
        /// started.
        /// </summary>
        protected override AbstractIntervalAction CreateStartSpinAnimation(BaseActionPlanBuilder apb, ISpinConfig spinConfig)
        {
            return new SeriesAction
            (
                CreateStickyWildAnimation(),
                new StartSpinAction(GameEnvironment.ReelEngine, GameEnvironment.AnticipatorActivator,
                GameEnvironment.GameConfig.AnticipationConfig,
                GameEnvironment.LineRenderObject, GameEnvironment.FreeSpinSoundModel.GetStartSpinSound(), spinConfig)
            );
        }


        protected override AbstractIntervalAction BuildFreeSpinLineAction(Networking.Model.SpinResponseEx response, ISpinConfig spinConfig)
        {
            // After a pause of 150, the sticky win highlight runs in parallel with the base
            // free-spin line action.
            AbstractIntervalAction action = new SeriesAction(new EmptyIntervalAction(150),
                new ParallelInterval(
                    CreateStickyWinAnimation(response.WinLines,
                        DespicableWolfUtils.ConvertIconsIndexes(response.RestoredIconsIndexes).ToList()),
                    base.BuildFreeSpinLineAction(response, spinConfig)));
            return action;
        }

        /// <summary>
        /// Collects restored sticky indexes that appear on any winning line, with duplicates
        /// removed. For example, lines [1,2,3] and [3,4] with stickies {3,8} yield {3}.
        /// </summary>
        private AbstractIntervalAction CreateStickyWinAnimation(List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines,
            List<int> stickyIndexes)
        {
            var indexes = new List<int>();
            foreach (var line in winLines)
            {
                indexes.AddRange(line.IconsIndexes.Intersect(stickyIndexes));
            }

            indexes = indexes.Distinct().ToList();
            if (indexes.Count > 0)
            {
                var hideAnimations = new List<AbstractIntervalAction>();
                var showAnimations = new List<AbstractIntervalAction>();
                foreach (var index in indexes)
                {
                    var point = index.GetReelLine(GameEnvironment.ReelConfig);
                    var iconEntity = GameEnvironment.ReelEngine.GetStickyIconEntity(point.X, point.Y, 114);
                    // Cells without an id-114 sticky entity are skipped. For the rest, all
                    // StickOnAnimation calls run together, then the plan waits the id-114
                    // animation duration, and then all StopAnimation calls run together.
                    if (iconEntity != null) {
                        hideAnimations.Add(
                            new FuncIntervalAction(() =>
                                    _stickyAnimatorComponent.WildActivator.StickOnAnimation(point.X, point.Y, 114)
                                , true));
                        showAnimations.Add(
                            new FuncIntervalAction(() =>
                                _stickyAnimatorComponent.WildActivator.StopAnimation(point.X, point.Y, 114), true));
                    }


                }

                return new SeriesAction(
                    new ParallelInterval(hideAnimations),
                    new EmptyIntervalAction(_stickyAnimatorComponent.WildActivator.GetAnimationDuration(114)),
                    new ParallelInterval(showAnimations)
                );
            }

            // A zero-length action lets callers put the result in a series without checking for
            // null.
            return new EmptyIntervalAction(0);
        }

        private AbstractIntervalAction CreateStickyWildAnimation()
        {
            var animations = new List<AbstractIntervalAction>();

            var previousResponse = StateMachine.MakeRequest.PreviousResponse;
            var currentResponse = StateMachine.MakeRequest.CurrentResponse;

            // Transforms are built only when the current response has FreeSpins.IsBegin set. Any
            // other response yields the empty action.
            if (currentResponse.FreeSpins.IsBegin)
            {
                var actualIcons = new int[] { };
                var previousIcons = new int[] { };
                if (previousResponse != null && previousResponse.RestoredIconsIndexes != null &&
                    previousResponse.FreeSpins.Count > 0)
                {
                    previousIcons = DespicableWolfUtils
                        .ConvertIconsIndexes(previousResponse.RestoredIconsIndexes).ToArray();
                }

                if (currentResponse.RestoredIconsIndexes != null)
                {
                    actualIcons = DespicableWolfUtils
                        .ConvertIconsIndexes(currentResponse.RestoredIconsIndexes).ToArray();

                    // Released stickies are previous sticky cells where the new grid shows icon 23
                    // or 24. Those ids are produced by the state machine component's DoRequest
                    // when it rewrites icon 15.
                    var releasedStickies = previousIcons
                        .Intersect(DespicableWolfUtils.GetIconsIndexes(currentResponse.ViewReels, 23)).ToList();
                    releasedStickies.AddRange(previousIcons
                        .Intersect(DespicableWolfUtils.GetIconsIndexes(currentResponse.ViewReels, 24)));

                    // New stickies are current restored indexes that were not sticky in the
                    // previous free-spin response.
                    var newStickies = actualIcons
                        .Except(previousIcons).ToList();

                    if (newStickies.Count > 0 || releasedStickies.Count > 0)
                    {
                        // Clearing Skip makes the trailing wait in the series depend on the
                        // transform chains. The icon-15 sound is queued once for the whole batch
                        // rather than once per cell.
                        WaitForTransformAction.Skip = false;

                        animations.Add(new PlaySoundAction(GameEnvironment.IconModel.GetIconSound(15)));
                    }

                    // New stickies animate with icon id 21 and released ones with 22, and both end
                    // as overlay 114.
                    AppendStickyWildsAction(animations, newStickies, 21);
                    AppendStickyWildsAction(animations, releasedStickies, 22);
                }
            }

            if (animations.Count > 0)
            {
                // All transforms run in parallel before the wait action, so the spin starts only
                // after that wait.
                return new SeriesAction(new ParallelInterval(animations), WaitForTransformAction);
            }

            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Each index gets its own series of a sticky animation followed by a step that sets Skip
        /// back to true. Among parallel chains, the first one to finish sets the flag.
        /// </summary>
        private void AppendStickyWildsAction(List<AbstractIntervalAction> actions, IEnumerable<int> indexes, int iconId)
        {
            foreach (var index in indexes)
            {
                var point = index.GetReelLine(GameEnvironment.ReelConfig);
                actions.Add(new SeriesAction(
                    _stickyAnimatorComponent.WildActivator.CreateStickyAnimation(point.X, point.Y, iconId,
                        114, 15), new FuncIntervalAction(() =>
                    {
                        WaitForTransformAction.Skip = true;
                    }, true)));
            }
        }
    }

}
