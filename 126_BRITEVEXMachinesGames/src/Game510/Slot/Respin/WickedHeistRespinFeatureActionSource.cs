/*
 * Builds the animation actions for the respin feature's show, animate and hide phases, keyed by
 * set name. Show loads the wild-cover resource, attaches it to the feature holder and moves one
 * cover onto each reel in the model. It then plays the covers' "show" state together with the
 * expanding-wild sound, and finally shows the respin popup. Anim plays the icon animation for
 * every collected icon at once. Hide swaps each reel's icons to a tall icon plus blank entries,
 * then detaches and disposes the cover resource. OnInitialize must run before any set is built,
 * and Hide depends on the resource stored by an earlier Show.
 */
namespace BRITEVEX.Machines.Games.Game510.Slot.Respin
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Scene.V3;
    using BRITEVEX.AnimationActions.Hierarchy;
    using BRITEVEX.AnimationActions.StateMachine;
    using BRITEVEX.Machines.Slots.Components.Actions;
    using BRITEVEX.Machines.Slots.Games.Common;
    using BRITEVEX.Machines.Slots.Games.Common.Actions;
    using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
    using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
    using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
    using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
    using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;

    internal class WickedHeistRespinFeatureActionSource : FeatureActionSourceBase
    {
        private readonly ISlotComponents510Configuration _configuration;

        private ContainerNode _featureHolder;
        private SoundPlayerNode _expandingWildSound;
        private global::ReelsEngine.ReelEngine _reelEngine;
        /// <summary>
        /// Assigned in ShowFunc and then used by PlayExpandingWildsActions,
        /// ChangeWildCoversPosition and HideFunc. Those methods therefore rely on ShowFunc having
        /// run first.
        /// </summary>
        private ResourceReference _expandingWildResource;
        private IFeatureInitializeContext _featureInitializeContext;

        public WickedHeistRespinFeatureActionSource(ISlotComponents510Configuration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Maps each set name to the function that builds its action from the current view info and
        /// action context.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {
                    "Show Set", ShowFunc
                },
                {
                    "Anim Set", AnimFunc
                },
                {
                    "Hide Set", HideFunc
                }
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _featureInitializeContext = featureInitializeContext;
            // Only the first reel engine is used. The covers are also positioned with the position
            // data of engine 0.
            _reelEngine = featureInitializeContext.ReelEngines[0];
            _featureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("holder_feature");
            // First throws if the sound node holds no SoundPlayerNode, so initialization fails
            // rather than playing silently later.
            _expandingWildSound = featureInitializeContext.RootScene
                .BfSearch<ControlNode>("sound_expandingWild")
                .FindByType<SoundPlayerNode>().First();
        }

        private AbstractIntervalAction AnimFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            // The cast works because the data builder returns this model DTO itself as the view
            // DTO. Any other DTO type would throw InvalidCastException.
            var featureModelDto = (WickedHeistRespinFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            // A parallel builder, so the icons on all reels animate at the same time.
            IActionBuilder respinAnimationActions = ParallelActionBuilder.CreateActionBuilder();

            foreach (List<ReelLinePositionIconInfo> icons in featureModelDto.PositionIconInfosByReelIndex.Values)
            {
                foreach (ReelLinePositionIconInfo icon in icons)
                {
                    respinAnimationActions.Add(new PlayIconAnimationAction(_reelEngine, icon));
                }
            }

            return respinAnimationActions.Build();
        }

        private AbstractIntervalAction ShowFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            // The resource is looked up again each time a show set is built, replacing any earlier
            // reference.
            _expandingWildResource = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.WildCoversPath);

            var featureModelDto = (WickedHeistRespinFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            var showActions = SeriesActionBuilder.CreateActionBuilder();

            // The series runs in order: attach the covers, position them, play the show state with
            // the sound, then show the popup.
            showActions.Add(new AddChildToHolderAction(_featureHolder, _expandingWildResource.Instance));

            showActions.Add(ChangeWildCoversPosition(actionFeatureContext, featureModelDto));

            // The cover states and the sound run in parallel, and the popup step waits for both to
            // finish.
            showActions.Add(
                new ParallelInterval(
                    PlayExpandingWildsActions(featureModelDto, "show"),
                    new PlaySoundOnceAction(
                        () => {
                        return _expandingWildSound;
                    })));

            showActions.Add(new ShowPopupAction(_configuration.PopupRespinId, _featureInitializeContext.EventDispatcher));
            return showActions.Build();
        }

        private AbstractIntervalAction PlayExpandingWildsActions(WickedHeistRespinFeatureModelDto featureModelDto, string state)
        {
            IActionBuilder expandingWildStateActions = ParallelActionBuilder.CreateActionBuilder();

            foreach (int reelIndex in featureModelDto.PositionIconInfosByReelIndex.Keys)
            {
                // The node id is formatted from the pattern with a 1-based reel number, so reel
                // index 0 fills the placeholder with 1.
                var wildCoverNode = _expandingWildResource.Instance.FindById<ControlNode>(
                    string.Format(_configuration.WildCoverPatternId, reelIndex + 1));

                // A reel whose cover node is missing is skipped, and no state action is added for
                // it.
                expandingWildStateActions.AddIf(
                    wildCoverNode != null,
                    new WaitStateAction(state, new StateMachineSource(() => {
                        return wildCoverNode.StateMachine;
                    })));
            }

            return expandingWildStateActions.Build();
        }

        private AbstractIntervalAction ReplaceExpandingIcons(WickedHeistRespinFeatureModelDto dto)
        {
            IActionBuilder iconsActions = ParallelActionBuilder.CreateActionBuilder();
            foreach (List<ReelLinePositionIconInfo> icons in dto.PositionIconInfosByReelIndex.Values)
            {
                // First throws on an empty list, so every reel key must have at least one icon.
                ReelLinePositionIconInfo mainIcon = icons.First();
                // The first icon of each reel gets the tall icon id, and the rest of that reel's
                // icons get -1 as their draw id.
                iconsActions.Add(
                    new ChangeReelIconDrawIdAction(
                        _reelEngine,
                        _configuration.TallIconId,
                        mainIcon.ReelIndex,
                        mainIcon.LineIndex,
                        true));

                ReelLinePositionIconInfo[] otherIcons = icons.Skip(1).ToArray();
                foreach (ReelLinePositionIconInfo icon in otherIcons)
                {
                    iconsActions.Add(
                        new ChangeReelIconDrawIdAction(
                            _reelEngine,
                            -1,
                            icon.ReelIndex,
                            icon.LineIndex,
                            true));
                }
            }

            return iconsActions.Build();
        }

        private AbstractIntervalAction ChangeWildCoversPosition(
            IActionFeatureContext actionFeatureContext,
            WickedHeistRespinFeatureModelDto featureModelDto)
        {
            IActionBuilder expandingWildActions = ParallelActionBuilder.CreateActionBuilder();

            foreach (int reelIndex in featureModelDto.PositionIconInfosByReelIndex.Keys)
            {
                var wildCoverNode = _expandingWildResource.Instance.FindById<ControlNode>(
                    string.Format(_configuration.WildCoverPatternId, reelIndex + 1));

                // As in PlayExpandingWildsActions, a reel without a matching cover node adds no
                // action.
                expandingWildActions.AddIf(
                    wildCoverNode != null,
                    new ChangePositionOnReelAction(
                        actionFeatureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(0),
                        reelIndex,
                        0,
                        () => wildCoverNode));
            }

            return expandingWildActions.Build();
        }

        private AbstractIntervalAction HideFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var featureModelDto = (WickedHeistRespinFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            // The icons are replaced before the covers are removed, and the resource is disposed
            // last. The field still refers to the disposed resource until the next ShowFunc
            // assigns it again.
            var hideActions = new SeriesAction(
                ReplaceExpandingIcons(featureModelDto),
                new RemoveChildFromHolderAction(_expandingWildResource.Instance),
                new DisposeResourceAction(_expandingWildResource));

            return hideActions;
        }
    }
}
