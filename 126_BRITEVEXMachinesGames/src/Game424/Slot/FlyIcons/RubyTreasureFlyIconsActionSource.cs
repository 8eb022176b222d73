/*
 * Supplies the animation sets of the fly-icon feature. OnInitialize has to run first, because it
 * gathers the reel engines, the holder nodes, the fly sound and the frame pulse provider. The
 * "Start Set" caches the pin and blink nodes that the "Anim Set" flights rely on, so it has to run
 * before them. The "Intro Set" plays the fly sound and then each icon's own reel animation. The
 * "Anim Set" flies a copy of each icon from its reel position to the pin center, one after another
 * with a fixed stagger, then replays the blink state and disposes the shared scene resource.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;
using BRITEVEX.Machines.Utils;

using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;

using ReelsEngine;

namespace BRITEVEX.Machines.Games.Game424.Slot.FlyIcons
{
    internal class RubyTreasureFlyIconsActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Parent node for the per-icon presenters, so the flying copies are drawn inside the
        /// feature holder.
        /// </summary>
        private ContainerNode _featureHolder;
        private ControlNode _pinCenter;
        /// <summary>
        /// Indexed by each icon's GameFieldIndex, so an index outside this list throws.
        /// </summary>
        private IReadOnlyList<ReelEngine> _reelEngines;

        private ContainerNode _progressHolder;
        private ControlNode _leftCornerBlinkIcon;
        private SoundPlayerNode _flySound;
        private IViewContextDrivenFramePulseProvider _framePulseProvider;

        /// <summary>
        /// Maps each set name to the function that builds its action.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Intro Set", IntroSetFunc},
                {"Anim Set", AnimSetFunc},
                {"Start Set", StartSetFunc}
            };
        }

        private AbstractIntervalAction IntroSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // A hard cast, so a view DTO of any other type throws InvalidCastException.
            var dto = (FlyIconModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            // The sound is started first in the series, and then every icon's animation plays at
            // the same time.
            return new SeriesAction(
                new PlaySoundOnceAction(() => _flySound, looping: false, playEvenIfDisabled: true),
                new ParallelInterval(
                    EnumerableHelper.CreateListOf<PlayIconAnimationAction>(
                    iconIndex =>
                    {
                        var logicInfo = dto.FlyIconInfos[iconIndex];
                        return new PlayIconAnimationAction(_reelEngines[logicInfo.GameFieldIndex], logicInfo, "");
                    },
                    dto.FlyIconInfos.Count)));
        }

        private AbstractIntervalAction StartSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // Only caches nodes and returns a zero-length action, so this set adds no time to the
            // sequence.
            _pinCenter = _progressHolder.FindById<ControlNode>("pin_icon");
            _leftCornerBlinkIcon = _progressHolder.BfSearch<ControlNode>("blink");

            return new EmptyIntervalAction(0);
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // A hard cast, so this feature works only with a multi-engine initialize context.
            _reelEngines = ((MultiEngineFeatureInitializeContext) featureInitializeContext).ReelEngines;
            _featureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("holder_feature");

            _progressHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("progress_holder");

            // First() throws if the "sound_fly" node holds no SoundPlayerNode.
            _flySound = featureInitializeContext.SoundScene.FindById<AbstractNode>("sound_fly")
                    .FindByType<SoundPlayerNode>().First();

            _framePulseProvider = featureInitializeContext.FramePulseProvider;
        }

        private AbstractIntervalAction AnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var dto = (FlyIconModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            // One resource reference is shared by all icons and is disposed only after the
            // parallel group ends, that is, after the last flight finishes.
            var animation = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/FlyIcon/scene.object");

            return new QuickSeriesAction(
                new ParallelInterval(EnumerableHelper.CreateListOf<AbstractIntervalAction>(
                    iconIndex => AddIconAnimation(
                        actionFeatureContext,
                        iconIndex,
                        dto.FlyIconInfos[iconIndex],
                        animation),
                    dto.FlyIconInfos.Count)),
                new DisposeResourceAction(animation));
        }

        private AbstractIntervalAction AddIconAnimation(IActionFeatureContext actionFeatureContext, int iconIndex,
            ReelLinePositionIconInfo iconLocation, ResourceReference animation)
        {
            // The stagger grows by 150 per index: icon 0 starts at once, icon 1 after 150 and icon
            // 3 after 450.
            return new QuickSeriesAction(
                new DelayAction(150f*iconIndex),
                GetFlyAnimationActions(actionFeatureContext, iconLocation, iconIndex, animation));
        }

        private AbstractIntervalAction GetFlyAnimationActions(IActionFeatureContext actionFeatureContext,
            ReelLinePositionIconInfo iconLocation, int iconIndex, ResourceReference animation)
        {
            // Each icon needs a node "fly_key_{index}" in the animation scene; if that node is
            // missing the icon is skipped with an empty action.
            var flyKey = $"fly_key_{iconIndex}";
            var flyAnimation = GetFlyAnimation(animation, flyKey);
            if (flyAnimation == null)
            {
                return new EmptyIntervalAction(0);
            }

            // Each icon gets its own presenter, which is positioned from the reel layout and draws
            // from the shared animation instance; it is disposed at the end of that icon's series.
            var presenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto),
                _featureHolder,
                new ReferenceResourceProvider(animation.Instance, _framePulseProvider));
            presenter.Init();

            // The move to the pin takes as long as the "show" state, so the flight and the show
            // animation end together.
            return new QuickSeriesAction(
                new ParallelInterval(
                        presenter.Show(flyKey, iconLocation),
                        presenter.MoveToPinCenter(flyKey, iconLocation, _pinCenter, flyAnimation.FindStateDuration("show")),
                        presenter.PlayAndWaitAll(flyKey, "show")),
                presenter.HideAll(),
                presenter.Dispose(),
                new ChangeStateAction("default", () => _leftCornerBlinkIcon.StateMachine, isCurrentState: false),
                new ChangeStateAction("anim", () => _leftCornerBlinkIcon.StateMachine, isCurrentState: false));
        }

        private static ControlNode GetFlyAnimation(ResourceReference animation, string flyKey)
        {
            // A null instance after Create makes the caller skip this icon.
            animation.Create();

            var animationInstance = animation.Instance;
            if (animationInstance == null)
            {
                return null;
            }

            var flyAnimation = animationInstance.FindById<ControlNode>(flyKey);
            return flyAnimation;
        }
    }
}
