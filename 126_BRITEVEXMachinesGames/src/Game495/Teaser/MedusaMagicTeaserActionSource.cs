/*
 * Supplies the two teaser animation sets that the feature framework looks up by id: "FlySetId" and
 * "TwinkSetId". OnInitialize finds the holder, the Medusa head and the fly sound once, and both
 * builders use them, so it has to run before either set is built. The twinkle set loads its scene,
 * shows a twinkle at each fly-icon position through a game field presenter, waits for the show
 * state, and then hides and releases everything. The fly set attaches the fly-icon scene, plays
 * the sound, moves every icon to its reel position in parallel, switches the head to "anim", and
 * then detaches and disposes the scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;

namespace BRITEVEX.Machines.Games.Game495.Teaser
{
    class MedusaMagicTeaserActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Pairs an icon's reel and line info with the node of the same position in the loaded fly
        /// scene; for example, ReelIndex 2 and LineIndex 0 look up "reel2_line0".
        /// </summary>
        private class FlyIcon
        {
            public readonly ControlNode Node;
            public readonly ReelLinePositionIconInfo Info;
            public FlyIcon(AbstractNode rootNode, ReelLinePositionIconInfo info)
            {
                Node = rootNode.FindById<ControlNode>(String.Format("reel{0}_line{1}", info.ReelIndex, info.LineIndex));
                Info = info;
            }
        }

        /// <summary>
        /// These three nodes are assigned in OnInitialize and stay null until it runs.
        /// </summary>
        private ContainerNode _holder;
        private ControlNode _medusaHead;
        private SoundPlayerNode _soundFly;

        /// <summary>
        /// These keys match the set ids that Medusa2ActionBuilder requests ("FlySetId" and
        /// "TwinkSetId"), so renaming either side breaks the lookup.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                { "FlySetId", FlyFunc },
                { "TwinkSetId", TwinkFunc },
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _holder = featureInitializeContext.RootScene.FindById<ContainerNode>("feature_holder");
            _medusaHead = featureInitializeContext.RootScene.FindById<ControlNode>("head_win_anim");
            // Takes the first SoundPlayerNode under "sound_fly"; FirstOrDefault yields null when
            // there is none, and the sound action reads the field through a lambda only when it
            // plays.
            _soundFly = featureInitializeContext.SoundScene.FindById<ControlNode>("sound_fly").FindByType<SoundPlayerNode>().FirstOrDefault();
        }

        private AbstractIntervalAction TwinkFunc(IFeatureBuilderViewInfo view, IActionFeatureContext context)
        {
            // The cast requires the current view DTO to be a FlyIconModelDto; any other type
            // throws InvalidCastException.
            var dto = (FlyIconModelDto)view.CurrentFeatureViewDto;

            const string path = "slot/popups/wildTwink/scene.object";
            var twink = view.GetResourceReferenceByPath(path);
            // When the resource has no instance, an empty action is returned, so the surrounding
            // series still completes with nothing shown.
            if (twink.Instance == null)
            {
                return new EmptyIntervalAction();
            }

            // Positions are resolved from the context's reel positions, and the presenter places
            // copies of the twinkle resource inside the feature holder; Init is called before any
            // Show.
            var positionResolver = new ByIconLocationPositionProvider(context.PositionOnReelsDto);
            var resourceProvider = new ReferenceResourceProvider(twink.Instance);
            var presenter = new GameFieldPresenter(positionResolver, _holder, resourceProvider);
            presenter.Init();
            // Order matters: one Show per fly icon, then wait until all reach "show", then hide,
            // then dispose the presenter, and only then release the resource the presenter was
            // drawing from.
            return QuickSeriesActionBuilder.CreateActionBuilder()
                                           .AddActions(dto.FlyIconInfos.Select(info => presenter.Show("twink_iconid_1", info)).ToArray())
                                           .AddAction(presenter.PlayAndWaitAll("twink_iconid_1", "show"))
                                           .AddAction(presenter.HideAll())
                                           .AddAction(presenter.Dispose())
                                           .AddAction(new DisposeResourceAction(twink))
                                           .Build();
        }

        private AbstractIntervalAction FlyFunc(IFeatureBuilderViewInfo view, IActionFeatureContext context)
        {
            var dto = (FlyIconModelDto)view.CurrentFeatureViewDto;

            const string path = "slot/popups/FlyIcon/scene.object";
            var animation = view.GetResourceReferenceByPath(path);
            if (animation.Instance == null)
            {
                return new EmptyIntervalAction();
            }

            // Select is lazy; the FlyIcon objects, and their node lookups, are created when
            // ToArray enumerates them below while the action is being built, after Instance has
            // been checked for null.
            var flyIcons = dto.FlyIconInfos.Select(icon => new FlyIcon(animation.Instance, icon));
            // The scene is attached before any icon moves and detached only after the head state
            // change, and the resource is disposed last; every icon uses the engine positions at
            // index 0.
            return SeriesActionBuilder.CreateActionBuilder()
                                      .AddAction(new AddChildToHolderAction(_holder, animation.Instance))
                                      .AddAction(new PlaySoundOnceAction(() => _soundFly))
                                      .Append(ParallelActionBuilder.CreateActionBuilder().AddActions(
                                          flyIcons.Select(icon => TeaserAnimation(icon, context.PositionOnReelsDto.GetPositionOnReelsEngineDto(0))).ToArray()))
                                      .AddAction(new ChangeStateAction("anim", () => _medusaHead.StateMachine))
                                      .AddAction(new RemoveChildFromHolderAction(animation.Instance))
                                      .AddAction(new DisposeResourceAction(animation))
                                      .Build();
        }

        /// <summary>
        /// For one icon, moves its node to the icon's reel position, waits until its state machine
        /// reaches "show", and then sets it back to "default"; the lambdas look the node up each
        /// time the action runs.
        /// </summary>
        private static AbstractIntervalAction TeaserAnimation(FlyIcon flyIcon, PositionOnReelsEngineDto positionOnReelsDto)
        {
            return new QuickSeriesAction(new ChangePositionOnReelAction(positionOnReelsDto, flyIcon.Info, () => flyIcon.Node),
                                         new WaitStateAction("show", new StateMachineSource(() => flyIcon.Node.StateMachine)),
                                         new ChangeStateAction("default", () => flyIcon.Node.StateMachine));
        }
    }
}
