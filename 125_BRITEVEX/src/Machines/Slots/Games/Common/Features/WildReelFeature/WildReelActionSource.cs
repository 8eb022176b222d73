/*
 * Shows full-wild reels on one reel engine through three animation sets. "Anim Set" places an
 * animated wild at each full-wild reel location in the animation holder, plays "anim" to its end,
 * then hides and disposes it together with its resource. "Stick On Set" builds a longer-lived
 * presenter from the static resource in the icons holder, shows a wild at each sticky location and
 * plays "show". "End Set" hides and disposes that sticky presenter and its resource, then clears
 * the presenter field. The sticky presenter and resource are fields shared between "Stick On Set"
 * and "End Set", so the start must come before the end. OnInitialize must run before any set,
 * since it finds both holders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WildReel;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WildReelFeature
{
    using GameFieldPresenter = BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.GameFieldPresenter;

    internal class WildReelActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Show, PlayAll, PlayAndWaitAll and HideAll address wild items by this key, so all of them
        /// must use the same value.
        /// </summary>
        private const string WildId = "wild";

        protected readonly string WildAnimationResourcePath;
        protected readonly string WildStaticResourcePath;

        protected ContainerNode WildReelAnimationHolder;
        protected ContainerNode WildReelIconsHolder;
        protected GameFieldPresenter StickyWildReelPresenter;
        protected ResourceReference StickyWildResource;

        /// <summary>
        /// Formatted with the engine index; for example, engine 1 looks for
        /// "wild_reel_animation_holder_1".
        /// </summary>
        private const string WildAnimReelHolderIdPattern = "wild_reel_animation_holder_{0}";
        private const string WildIconReelHolderIdPattern = "wild_reel_icons_holder_{0}";

        private readonly int _engineIndex;

        /// <summary>
        /// Leaving the static path at its default means no static resource is used, and
        /// OnInitialize then does not look up the icons holder.
        /// </summary>
        public WildReelActionSource(int engineIndex, string wildAnimationResourcePath, string wildStaticResourcePath = "")
        {
            _engineIndex = engineIndex;
            WildAnimationResourcePath = wildAnimationResourcePath;
            WildStaticResourcePath = wildStaticResourcePath;
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Anim Set", AnimSetFunc},
                {"Stick On Set", StickOnSetFunc},
                {"End Set", EndSetFunc}
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            WildReelAnimationHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>(string.Format(WildAnimReelHolderIdPattern, _engineIndex));

            // The icons holder is looked up only when a static path was given. Otherwise
            // WildReelIconsHolder stays null, and "Stick On Set" would build its presenter on a
            // null holder.
            if (WildStaticResourcePath != string.Empty)
            {
                WildReelIconsHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>(string.Format(WildIconReelHolderIdPattern, _engineIndex));
            }
        }

        protected virtual AbstractIntervalAction StickOnSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // The resource and presenter are kept in fields so that EndSetFunc can hide and
            // release them later.
            StickyWildResource = featureBuilderViewInfo.GetResourceReferenceByPath(WildStaticResourcePath);

            StickyWildReelPresenter =
                new GameFieldPresenter(new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto),
                    WildReelIconsHolder,
                    new ReferenceResourceProvider(StickyWildResource.Instance));
            // Init runs before any Show is built on this presenter.
            StickyWildReelPresenter.Init();

            // The cast throws unless the view DTO is a WildReelFeatureDto. The positions come from
            // WildStaticReelsLocations, not from the animated reel list.
            var stickOnActions = ((WildReelFeatureDto) featureBuilderViewInfo.CurrentFeatureViewDto).WildStaticReelsLocations
                .Select(location => StickyWildReelPresenter.Show(WildId, location))
                .ToArray();

            // The show actions run one after another, and "show" is played on all wilds only after
            // every one has been placed.
            return SeriesActionBuilder.CreateActionBuilder().AddActions(stickOnActions)
                .AddAction(StickyWildReelPresenter.PlayAll(WildId, "show")).Build();
        }

        private AbstractIntervalAction AnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // This presenter and resource last only for this set and are released at its end,
            // unlike the sticky ones.
            var wildReelResource = featureBuilderViewInfo.GetResourceReferenceByPath(WildAnimationResourcePath);

            var gameFieldPresenter = new GameFieldPresenter(new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto),
                WildReelAnimationHolder, new ReferenceResourceProvider(wildReelResource.Instance));
            gameFieldPresenter.Init();

            var wildReelFeatureDto = (WildReelFeatureDto) featureBuilderViewInfo.CurrentFeatureViewDto;

            // Each location gets its own show action, and the array is empty when there are no
            // full-wild reels.
            var showActions = wildReelFeatureDto.WildReelsLocations
                .Select(location => gameFieldPresenter.Show(WildId, location)).ToArray();

            // With no full-wild reels nothing plays, and the presenter and resource are
            // disposed here.
            if (wildReelFeatureDto.WildReelsLocations.Count == 0)
            {
                return SeriesActionBuilder.CreateActionBuilder()
                    .AddAction(gameFieldPresenter.Dispose())
                    .AddAction(new DisposeResourceAction(wildReelResource)).Build();
            }
            // Playing "anim" runs in parallel with showing every location, and the series waits
            // for both before going on. It then hides the wilds, and only after that disposes the
            // presenter and finally the resource that the presenter draws from.
            return SeriesActionBuilder.CreateActionBuilder()
                .AddAction(new ParallelInterval(gameFieldPresenter.PlayAndWaitAll(WildId, "anim"),
                    new ParallelInterval(showActions)))
                .AddAction(gameFieldPresenter.HideAll())
                .AddAction(gameFieldPresenter.Dispose())
                .AddAction(new DisposeResourceAction(wildReelResource)).Build();
        }

        /// <summary>
        /// The conditions and arguments are evaluated when the series is built, and the
        /// null-conditionals stop a missing presenter from throwing at that point. Resource
        /// disposal is always added. The presenter field is cleared only when its action runs,
        /// after disposal, so a later "Stick On Set" starts from a fresh presenter.
        /// </summary>
        private AbstractIntervalAction EndSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            return SeriesActionBuilder.CreateActionBuilder()
                .AddActionIf(StickyWildReelPresenter != null, StickyWildReelPresenter?.HideAll())
                .AddActionIf(StickyWildReelPresenter != null, StickyWildReelPresenter?.Dispose())
                .AddAction(new DisposeResourceAction(StickyWildResource))
                .AddActionIf(StickyWildReelPresenter != null, new FuncIntervalAction(() => StickyWildReelPresenter = null))
                .Build();
        }
    }
}
