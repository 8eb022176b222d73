/*
 * Animates icons flying from their reel positions to a pin-center node, optionally preceded by a
 * twink animation of those icons on the reels. Three named sets are built from the same pieces:
 * twink every icon in parallel; fly every icon with a fixed stagger; or twink and fly the icons
 * one after another in a chain. Initialize must run first, because it finds the holder, pin, blink
 * icon, sounds and reel engines that the builders use. Each fly set creates the FlyIcon scene
 * resource, draws from it through a GameFieldPresenter, and at the end hides everything, disposes
 * the presenter and releases the resource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.DataPanels.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources.FlyIconsSequence
{
    public class FlyIconsSequenceActionSource : FeatureActionSourceBase
    {
        private ContainerNode _featureHolder;
        private ContainerNode _pinCenter;
        private IReadOnlyList<ReelEngine> _reelEngines;
        private readonly string _flyIconPinCenterId;
        private readonly string _blinkIconId;
        /// <summary>
        /// Format string with {0} filled by the icon's index in the list. For example, "fly_{0}"
        /// gives "fly_0", "fly_1", and so on, and each of these must name a ControlNode inside the
        /// FlyIcon scene.
        /// </summary>
        private readonly string _flyKeyPattern;
        /// <summary>
        /// Stagger step for the fly sequence: icon i waits i times this value before it starts.
        /// </summary>
        private readonly int _flyIconsInterval;
        /// <summary>
        /// Icon id whose animation PlayIconAnimationAction plays on the reel for the twink.
        /// </summary>
        private readonly int _flyIconId;
        /// <summary>
        /// Draw id written into the reel cell by ChangeReelIconDrawIdAction while that icon's copy
        /// flies.
        /// </summary>
        private readonly int _replaceFlyIconId;
        /// <summary>
        /// After each icon lands, this node's state machine is set to default and then to anim.
        /// </summary>
        private ControlNode _leftCornerBlinkIcon;

        private SoundPlayerNode _flySound;
        /// <summary>
        /// Stays null when the sound scene has no sound_fly_moving node; BuildMovingSound then
        /// yields an empty action.
        /// </summary>
        private SoundPlayerNode _flyMovingSound;
        private ISlotEventDispatcher _slotEventDispatcher;

        /// <summary>
        /// Only stores its arguments; all scene lookups wait until OnInitialize.
        /// </summary>
        public FlyIconsSequenceActionSource(int flyIconId, string flyKeyPattern, string flyIconPinCenterId, string blinkIconId,
                                            int flyIconsInterval, int replaceFlyIconId)
        {
            _flyIconPinCenterId = flyIconPinCenterId;
            _blinkIconId = blinkIconId;
            _flyKeyPattern = flyKeyPattern;
            _flyIconsInterval = flyIconsInterval;
            _flyIconId = flyIconId;
            _replaceFlyIconId = replaceFlyIconId;
        }

        /// <summary>
        /// The form 493 calls: the fly keys by iconIdSuffix, the pin by iconPinName, the icons one standardFlyingTime apart;
        /// no blink icon and no replacement icon (the fly icon stays). The animation name and the delay before flying are
        /// stored only (nothing reads them).
        /// </summary>
        public FlyIconsSequenceActionSource(int flyIconId, string iconIdSuffix, string iconPinName, string animationName,
                                            int delayBeforeFlyingStarted, float standardFlyingTime)
            : this(flyIconId, iconIdSuffix, iconPinName, null, (int)standardFlyingTime, flyIconId)
        {
            AnimationName = animationName;
            DelayBeforeFlyingStarted = delayBeforeFlyingStarted;
        }

        public string AnimationName { get; }

        public int DelayBeforeFlyingStarted { get; }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {FlyIconsSequenceConstants.TwinkParallelId, TwinkParallelFunc},
                {FlyIconsSequenceConstants.FlySequenceId, FlySequenceFunc},
                {FlyIconsSequenceConstants.TwinkAndFlySequenceId, TwinkAndFlySequenceFunc}
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _slotEventDispatcher = featureInitializeContext.EventDispatcher;
            // The cast requires a MultiEngineFeatureInitializeContext, otherwise it throws
            // InvalidCastException. Its engine list is what GameFieldIndex later indexes into.
            _reelEngines = ((MultiEngineFeatureInitializeContext) featureInitializeContext).ReelEngines;
            _featureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("holder_feature");
            _pinCenter = featureInitializeContext.RootScene.BfSearch<ContainerNode>(_flyIconPinCenterId);
            _leftCornerBlinkIcon = featureInitializeContext.RootScene.BfSearch<ControlNode>(_blinkIconId);
            // The sound_fly node must exist and hold a SoundPlayerNode, since First() throws on an
            // empty sequence. sound_fly_moving, by contrast, is checked for null and may be
            // missing.
            _flySound = featureInitializeContext.SoundScene.FindById<AbstractNode>("sound_fly").FindByType<SoundPlayerNode>().First();
            var flyMovingSoundNode = featureInitializeContext.SoundScene.FindById<AbstractNode>("sound_fly_moving");
            if (flyMovingSoundNode != null) _flyMovingSound = flyMovingSoundNode.FindByType<SoundPlayerNode>().First();
        }

        /// <summary>
        /// Plays the fly sound once, then runs every twink together. The view DTO must be a
        /// FlyIconModelDto, or the cast throws.
        /// </summary>
        private AbstractIntervalAction TwinkParallelFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var featureViewDto = (FlyIconModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            return new SeriesAction(
                new PlaySoundOnceAction(() => _flySound),
                BuildTwinkAnimations(featureViewDto.FlyIconInfos)
            );
        }

        /// <summary>
        /// The resource is created inside BuildFlyIconAnimation while this set is being built. It
        /// is released only after every flight has finished and the presenter has been hidden and
        /// disposed.
        /// </summary>
        private AbstractIntervalAction FlySequenceFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var featureViewDto = (FlyIconModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var animation = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/FlyIcon/scene.object");

            return new QuickSeriesAction(
                BuildFlyIconAnimation(actionFeatureContext, featureViewDto.FlyIconInfos, animation),
                new DisposeResourceAction(animation)
            );
        }

        private AbstractIntervalAction TwinkAndFlySequenceFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var featureViewDto = (FlyIconModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var animation = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/FlyIcon/scene.object");

            // Create runs before the presenter is built so that animation.Instance exists for its
            // ReferenceResourceProvider. The presenter is then shared by every step of the chain.
            animation.Create();
            var gameFieldPresenter = new GameFieldPresenter.GameFieldPresenter(new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto), _featureHolder, new ReferenceResourceProvider(animation.Instance, null));
            gameFieldPresenter.Init();

            // With no icons the chain is skipped, but the presenter is still hidden and disposed
            // and the resource still released.
            var animationAction = featureViewDto.FlyIconInfos.Count == 0
                                      ? new EmptyIntervalAction()
                                      : BuildTwinkAndFlySequence(gameFieldPresenter, animation, featureViewDto.FlyIconInfos, 0);
            return new QuickSeriesAction(
                animationAction,
                gameFieldPresenter.HideAll(),
                gameFieldPresenter.Dispose(),
                new DisposeResourceAction(animation)
            );
        }

        /// <summary>
        /// Recursive chain. The icon at this index twinks; then its flight runs in parallel with
        /// the chain for the remaining icons, so each next twink starts when the previous flight
        /// starts. With three icons: twink 0, then fly 0 alongside (twink 1, then fly 1 alongside
        /// (twink 2, then fly 2 alongside empty)). The whole action ends only when the last of all
        /// these flights is done.
        /// </summary>
        private AbstractIntervalAction BuildTwinkAndFlySequence(GameFieldPresenter.GameFieldPresenter gameFieldPresenter, ResourceReference animation,
                                                                IReadOnlyList<ReelLinePositionIconInfo> dtoFlyIconInfos, int index)
        {
            if (index >= dtoFlyIconInfos.Count) return new EmptyIntervalAction();

            var iconLocation = dtoFlyIconInfos[index];
            // The key comes from the position in the list, not the icon's reel position, so the
            // scene needs one fly node per list slot.
            var flyKey = string.Format(_flyKeyPattern, index);
            var flyAnimation = GetFlyAnimation(animation, flyKey);

            // Incremented after the key is built, so the recursive call handles the next slot; the
            // check at the top ends the chain at Count.
            index++;

            return new QuickSeriesAction(
                BuildTwinkAnimation(iconLocation),
                new ParallelInterval(
                    BuildFlyIconAnimation(gameFieldPresenter, flyKey, iconLocation, flyAnimation),
                    BuildTwinkAndFlySequence(gameFieldPresenter, animation, dtoFlyIconInfos, index)));
        }

        /// <summary>
        /// Every flight starts in one ParallelInterval, each held back by i times
        /// _flyIconsInterval. With an interval of 200 and three icons, they start at 0, 200 and
        /// 400. The presenter is hidden and disposed only after the last flight ends.
        /// </summary>
        private AbstractIntervalAction BuildFlyIconAnimation(IActionFeatureContext actionFeatureContext, IReadOnlyList<ReelLinePositionIconInfo> icons, ResourceReference animation)
        {
            animation.Create();
            var gameFieldPresenter = new GameFieldPresenter.GameFieldPresenter(new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto), _featureHolder, new ReferenceResourceProvider(animation.Instance, null));
            gameFieldPresenter.Init();

            var actionsList = new List<AbstractIntervalAction>();
            for (int i = 0; i < icons.Count; i++)
            {
                string flakKey = string.Format(_flyKeyPattern, i);
                var flyAnimation = GetFlyAnimation(animation, flakKey);
                var reelLinePositionIconInfo = icons[i];
                var action = new QuickSeriesAction(
                    new DelayAction(i * _flyIconsInterval),
                    BuildFlyIconAnimation(gameFieldPresenter, flakKey, reelLinePositionIconInfo, flyAnimation));

                actionsList.Add(action);
            }

            var seriesAction = new ParallelInterval(actionsList);
            return new QuickSeriesAction(seriesAction, gameFieldPresenter.HideAll(), gameFieldPresenter.Dispose());
        }

        /// <summary>
        /// For one icon: first show its fly node at the icon's reel spot. Then, all at once, play
        /// the moving sound, move the node to the pin over the length of its show state, play show
        /// and wait, and change the reel icon's draw id. Only after all of these finish is the
        /// blink icon set to default and then to anim, so it re-enters anim once per landed icon.
        /// </summary>
        private QuickSeriesAction BuildFlyIconAnimation(GameFieldPresenter.GameFieldPresenter gameFieldPresenter, string flyKey,
                                                        ReelLinePositionIconInfo iconLocation, ControlNode flyAnimation)
        {
            return new QuickSeriesAction(
                gameFieldPresenter.Show(flyKey, iconLocation),
                new ParallelInterval(
                    BuildMovingSound(),
                    gameFieldPresenter.MoveToPinCenter(flyKey, iconLocation, _pinCenter, flyAnimation.FindStateDuration("show")),
                    gameFieldPresenter.PlayAndWaitAll(flyKey, "show"),
                    new ChangeReelIconDrawIdAction(_reelEngines[iconLocation.GameFieldIndex], _replaceFlyIconId, iconLocation.ReelIndex, iconLocation.LineIndex)
                ),
                new ChangeStateAction("default", () => _leftCornerBlinkIcon.StateMachine),
                new ChangeStateAction("anim", () => _leftCornerBlinkIcon.StateMachine)
                );
        }

        private AbstractIntervalAction BuildMovingSound()
        {
            if (_flyMovingSound == null) return new EmptyIntervalAction();
            return new PlaySoundOnceAction(() => _flyMovingSound);
        }

        /// <summary>
        /// Every icon twinks at once, each on the reel engine of its own game field.
        /// </summary>
        private AbstractIntervalAction BuildTwinkAnimations(IReadOnlyList<ReelLinePositionIconInfo> icons)
        {
            var actionsList = new List<AbstractIntervalAction>();
            foreach (var ic in icons)
            {
                actionsList.Add(BuildTwinkAnimation(ic));
            }

            return new ParallelInterval(actionsList);
        }

        /// <summary>
        /// GameFieldIndex picks the reel engine, so it must lie within the list read in
        /// OnInitialize.
        /// </summary>
        private PlayIconAnimationAction BuildTwinkAnimation(ReelLinePositionIconInfo iconLocation)
        {
            return new PlayIconAnimationAction(_reelEngines[iconLocation.GameFieldIndex], iconLocation, _flyIconId);
        }

        /// <summary>
        /// Builds an action that dispatches EnableBottomPanelEvent through the dispatcher saved in
        /// OnInitialize.
        /// </summary>
        protected AbstractIntervalAction GetEnableBottomPanelAction()
        {
            return new DispatchEventAction(_slotEventDispatcher, new SimpleEventWithId("EnableBottomPanelEvent"), true);
        }

        /// <summary>
        /// Calls Create on every lookup, then finds the node named by the key in the instance.
        /// Returns null when there is no instance.
        /// </summary>
        private static ControlNode GetFlyAnimation(ResourceReference animation, string flyKey)
        {
            animation.Create();
            if (animation.Instance == null) return null;
            return animation.Instance.FindById<ControlNode>(flyKey);
        }
    }

    /// <summary>
    /// Keys under which FillAnimationSets registers the three sets; these are the ids to pass to
    /// GetAnimationById.
    /// </summary>
    public class FlyIconsSequenceConstants
    {
        public const string TwinkParallelId = "Twink Parallel";
        public const string FlySequenceId = "Fly Sequence";
        public const string TwinkAndFlySequenceId = "Twink and Fly Sequence";
    }
}
