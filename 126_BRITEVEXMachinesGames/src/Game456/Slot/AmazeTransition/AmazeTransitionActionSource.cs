/*
 * Drives the on-screen transition for this feature: five named animation sets are registered, and
 * each is built on demand from the current AmazeTransitionDto. Intro Set attaches the shadow popup
 * to the top-most layer and then creates the game field presenter that spawns fly icons under the
 * letters holder. Start Set or Begin Set show four trigger icons, and End Set shows only the last
 * one. Anim Set flies the icons to pins, shows the free spins popup, waits for the start button
 * and tears everything down. The sets share the node fields and the presenter, so Intro Set's
 * actions must have run before any other set is built, and after Anim Set, Intro Set has to run
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Games.Game456.Slot.AmazeTransition
{
    internal class AmazeTransitionActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Maps the DTO's free spins mode id to the state the wild node enters in Anim Set; an id
        /// that is not a key throws when that set is built.
        /// </summary>
        private readonly Dictionary<int, string> _fsModeMapping;

        /// <summary>
        /// Indexed by an icon's GameFieldIndex to pick the reel engine whose drawn icon is changed.
        /// </summary>
        private IReadOnlyList<ReelEngine> _reelEngines;
        private GameFieldPresenter _gameFieldPresenter;

        private ContainerNode _featureHolder;
        /// <summary>
        /// Pin nodes found by the pin_{0} pattern; AnimIcon indexes them by ReelIndex, so there
        /// must be one for each reel that can hold a trigger icon.
        /// </summary>
        private IList<ControlNode> _pinCenters;

        private ContainerNode _shadowResource;
        private ControlNode _shadow;
        private ContainerNode _lettersHolder;

        /// <summary>
        /// Parent of the root scene; its world position is copied onto the shadow popup when the
        /// presenter is set up.
        /// </summary>
        private AbstractNode _anchor;

        public AmazeTransitionActionSource(Dictionary<int, string> fsModeMapping)
        {
            _fsModeMapping = fsModeMapping;
        }

        /// <summary>
        /// The keys are set names; Start Set and Begin Set differ only in the shadow state they
        /// enter.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Intro Set", IntroSetFunc},
                {"Start Set", StartSetFunc},
                {"Begin Set", ImmediatelyStartSetFunc},
                {"End Set", ActivateLastReelSetFunc},
                {"Anim Set", AnimSetFunc}
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // The cast means this source only works with a MultiEngineFeatureInitializeContext;
            // any other context throws InvalidCastException.
            _reelEngines = ((MultiEngineFeatureInitializeContext) featureInitializeContext).ReelEngines;
            _featureHolder = featureInitializeContext.FeatureTopMostLayer;
            _anchor = featureInitializeContext.RootScene.Parent;
        }

        private AbstractIntervalAction IntroSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            // The popup and its nodes are resolved when this set is built and cached in fields for
            // the later sets.
            _shadowResource = (ContainerNode) featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/Shadow/scene.object").Instance;
            _shadow = _shadowResource.FindById<ControlNode>("shadow");
            _lettersHolder = _shadowResource.FindById<ContainerNode>("letters_holder");

            // The presenter is created inside a FuncIntervalAction, so it runs when the series
            // plays, after the popup has been added to the holder, rather than when the action is
            // built.
            return new SeriesAction(
                new AddChildToHolderAction(_featureHolder, _shadowResource),
                new FuncIntervalAction(() => InitGameFieldPresenter(featureBuilderViewInfo, actionFeatureContext)));
        }

        private void InitGameFieldPresenter(IFeatureBuilderViewInfo featureBuilderViewInfo, 
            IActionFeatureContext actionFeatureContext)
        {
            _shadowResource.TransformModel.Position = _anchor.TransformModel.WorldTransform.Position;
            var resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/FlyIcon/scene.object");
            _pinCenters = _shadowResource.GetAllChildByPattern<ControlNode>("pin_{0}");

            // Fly icons are placed from the context's PositionOnReelsDto, parented to the letters
            // holder and cloned from the FlyIcon scene resource.
            var iPositionOnReelsProvider = new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto);
            var iReferenceResourceProvider = new ReferenceResourceProvider(resourceReference.Instance);
            _gameFieldPresenter = new GameFieldPresenter(iPositionOnReelsProvider, _lettersHolder, iReferenceResourceProvider);
            _gameFieldPresenter.Init();
        }

        private AbstractIntervalAction StartSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            return BuildStartAnimAction(featureBuilderViewInfo, 0);
        }

        private AbstractIntervalAction ImmediatelyStartSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            return BuildStartAnimAction(featureBuilderViewInfo, 1);
        }

        /// <summary>
        /// stateId picks the shadow state: 0 gives show_0 and 1 gives show_1.
        /// </summary>
        private AbstractIntervalAction BuildStartAnimAction(IFeatureBuilderViewInfo featureBuilderViewInfo, int stateId)
        {
            var dto = (AmazeTransitionDto) featureBuilderViewInfo.CurrentFeatureViewDto;

            // Enters the shadow state, then shows trigger icons 0 to 3 in parallel; fewer than
            // four entries make the indexer throw while the action is built.
            return new QuickSeriesAction(
                new ChangeStateAction($"show_{stateId}", () => _shadow.StateMachine, false),
                new ParallelInterval(EnumerableHelper.CreateListOf(
                    iconIndex => ShowIcon(dto.TriggerIconsPositions[iconIndex]), 4))
                );

        }

        /// <summary>
        /// Fly icons are named by reel, so two trigger icons on one reel would get the same
        /// resource name.
        /// </summary>
        private AbstractIntervalAction ShowIcon(ReelLinePositionIconInfo iconLocation)
        {
            return new SeriesAction(
                ShowAndChangeIconAction(iconLocation),
                _gameFieldPresenter.PlayAll($"fly_key_{iconLocation.ReelIndex}", "anim"));
        }

        /// <summary>
        /// Runs anim_final alongside the move to the pin at the same index as the reel; a ReelIndex
        /// at or above the pin count throws.
        /// </summary>
        private AbstractIntervalAction AnimIcon(ReelLinePositionIconInfo iconLocation)
        {
            var resourceName = $"fly_key_{iconLocation.ReelIndex}";
            return new ParallelInterval(
                _gameFieldPresenter.PlayAll(resourceName, "anim_final"),
                _gameFieldPresenter.MoveToPinCenter(resourceName, iconLocation, (ContainerNode) _pinCenters[iconLocation.ReelIndex], 1800));
        }

        private AbstractIntervalAction ActivateLastReelSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var dto = (AmazeTransitionDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            // Last throws on an empty list, even when no free spins follow.
            var iconInfo = dto.TriggerIconsPositions.Last();
            // With no free spins, the set is a zero-length empty action.
            AbstractIntervalAction intervalAction = new EmptyIntervalAction(0);
            if (dto.FreeSpinsAmount > 0)
            {
                // Unlike Start Set, this reveals only the last trigger icon, and always in show_1.
                intervalAction = new QuickSeriesAction(
                    new ChangeStateAction($"show_{1}", () => _shadow.StateMachine, false),
                    ShowAndChangeIconAction(iconInfo),
                    _gameFieldPresenter.PlayAll($"fly_key_{iconInfo.ReelIndex}", "anim")
                    );
            }

            return intervalAction;
        }

        private AbstractIntervalAction AnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var dto = (AmazeTransitionDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            AbstractIntervalAction intevalAction = new EmptyIntervalAction(0);

            // Without free spins, only the teardown below runs.
            if (dto.FreeSpinsAmount > 0)
            {
                var btnStart = _shadow.FindById<ButtonNode>("btn_start");
                var txtFs = _shadow.FindById<BitmapTextNode>("txt_freeSpins");
                var wild = _shadow.FindById<ControlNode>("wild");
                var lightening = _shadowResource.FindById<ControlNode>("lightening");

                // All fly icons first move to their pins. Then the count text and wild mode are
                // set. Last, the welcome wait, the lightening animation and the delayed reset,
                // button wait and hide run in parallel.
                intevalAction = new SeriesAction(
                    new ParallelInterval(EnumerableHelper.CreateListOf(
                        iconIndex => AnimIcon(dto.TriggerIconsPositions[iconIndex]), dto.TriggerIconsPositions.Count)),
                    new ChangeTextAction(dto.FreeSpinsAmount.ToString(), () => txtFs, false),
                    new ChangeStateAction("default", () => wild.StateMachine, false),
                    new ChangeStateAction(_fsModeMapping[dto.FreeSpinsModeId], () => wild.StateMachine, false),
                    new ParallelInterval(
                        new WaitStateAction("welcome", new StateMachineSource(() => _shadow.StateMachine)),
                        new ChangeStateAction("lightening_anim", () => lightening.StateMachine, false),
                        new SeriesAction(
                            new DelayAction(1250),
                            new ParallelInterval(EnumerableHelper.CreateListOf(
                                iconIndex => _gameFieldPresenter.PlayAll($"fly_key_{dto.TriggerIconsPositions[iconIndex].ReelIndex}",
                                    "default"), dto.TriggerIconsPositions.Count)),
                            new WaitForButtonClickedAction(btnStart),
                            new WaitStateAction("welcome_hide",
                                new StateMachineSource(() => _shadow.StateMachine)
                                ))
                        )
                    );
            }

            // Teardown runs in every case: it resets the shadow, hides and disposes the presenter,
            // detaches the popup, then drops the cached nodes.
            return new QuickSeriesAction(
                intevalAction,
                new ChangeStateAction("default", () => _shadow.StateMachine, false),
                _gameFieldPresenter.HideAll(),
                _gameFieldPresenter.Dispose(),
                new RemoveChildFromHolderAction(_shadowResource),
                new FuncIntervalAction(DisposeInternalResource));
        }

        /// <summary>
        /// Shows the reel's fly icon at the icon's location and plays show. Then it switches the
        /// engine's drawn icon at that reel and line to IconId, which the data builder may have
        /// replaced.
        /// </summary>
        private AbstractIntervalAction ShowAndChangeIconAction(ReelLinePositionIconInfo iconLocation)
        {
            var resourceName = $"fly_key_{iconLocation.ReelIndex}";
            return new QuickSeriesAction(_gameFieldPresenter.Show(resourceName,
                iconLocation), _gameFieldPresenter.PlayAll(resourceName, "show"), 
                new ChangeReelIconDrawIdAction(_reelEngines[iconLocation.GameFieldIndex], iconLocation.IconId, iconLocation.ReelIndex,
                iconLocation.LineIndex, false));
        }

        /// <summary>
        /// Only the popup node references are cleared; the presenter, reel engines and holder are
        /// kept, so Intro Set must run again before the other sets are built.
        /// </summary>
        private void DisposeInternalResource()
        {
            _shadowResource = null;
            _lettersHolder = null;
            _shadow = null;
            _pinCenters = null;
        }
    }
}
