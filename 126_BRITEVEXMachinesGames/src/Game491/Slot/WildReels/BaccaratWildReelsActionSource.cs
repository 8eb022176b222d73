/*
 * Wild reel action source that adds a "Recovery Set" to the base animation sets and builds sticky
 * wild reel overlays. The stick-on set and the recovery set both go through one builder. The
 * stick-on set passes the "show" transition and recovery passes none, so restored wilds skip the
 * transition and go straight to static. The presenter for the static wild resource is created
 * lazily on first use and then reused.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WildReel;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
// using BRITEVEX.Machines.Slots.Games.Common.Features.Features.StickyWildReels.StickyWild; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Games.Common.Features.WildReelFeature;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;

namespace BRITEVEX.Machines.Games.Game491.Slot.WildReels
{
    internal class BaccaratWildReelsActionSource : WildReelActionSource
    {
        public BaccaratWildReelsActionSource(int engineIndex, string wildAnimationResourcePath, string wildStaticResourcePath) : base(engineIndex, wildAnimationResourcePath, wildStaticResourcePath)
        {
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            var animationsMap = base.FillAnimationSets();
            // Dictionary.Add throws if the base sets already contain a "Recovery Set" key.
            animationsMap.Add("Recovery Set", RecoverSetFunc);

            return animationsMap;
        }

        protected override AbstractIntervalAction StickOnSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            return BuildStickOnSetAnimation(featureBuilderViewInfo, actionFeatureContext, "show");
        }

        private AbstractIntervalAction RecoverSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            return BuildStickOnSetAnimation(featureBuilderViewInfo, actionFeatureContext);
        }

        private AbstractIntervalAction BuildStickOnSetAnimation(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext,
            string transitionState = "")
        {
            WildReelFeatureDto wildReelData = (WildReelFeatureDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            // With no static locations there is nothing to show, so a zero-length empty action is
            // returned and the presenter is not created.
            if (wildReelData.WildStaticReelsLocations.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            // Created once and kept in the inherited field, so later calls reuse the same
            // presenter and resource; its positions come from the context of the first call that
            // gets here.
            if (StickyWildReelPresenter == null)
            {
                StickyWildResource = featureBuilderViewInfo.GetResourceReferenceByPath(WildStaticResourcePath);
                StickyWildReelPresenter =
                    new GameFieldPresenter(new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto), WildReelIconsHolder,
                        new ReferenceResourceProvider(StickyWildResource.Instance));
                StickyWildReelPresenter.Init();
            }


            var showStickyWilds = ParallelActionBuilder.CreateActionBuilder();
            var showStickyWildsWithTransition = ParallelActionBuilder.CreateActionBuilder();
            var showStickyWildsStatic = ParallelActionBuilder.CreateActionBuilder();
            // Three parallel groups are filled for each reel. For example, reel 2 gives the icon
            // id wild_2: show it, play the transition if one was given, then play static.
            foreach (var stickyWildLocation in wildReelData.WildStaticReelsLocations)
            {
                var stickyWildGameFieldIconId = string.Format("wild_{0}", stickyWildLocation.ReelIndex);
                showStickyWilds.Add(StickyWildReelPresenter.Show(stickyWildGameFieldIconId, stickyWildLocation));
                // With the default empty transition nothing is added, so on recovery the middle
                // group stays empty.
                showStickyWildsWithTransition.AddIf(transitionState != string.Empty,
                    StickyWildReelPresenter.PlayAndWaitAll(stickyWildGameFieldIconId, transitionState));
                showStickyWildsStatic.Add(StickyWildReelPresenter.PlayAll(stickyWildGameFieldIconId, "static"));
            }

            // Runs the groups in series, so every wild is shown before any transition starts, and
            // every transition finishes before static plays.
            var premiumReelSetActionBuider = SeriesActionBuilder.CreateActionBuilder()
                .AddAction(showStickyWilds.Build())
                .AddAction(showStickyWildsWithTransition.Build())
                .AddAction(showStickyWildsStatic.Build());

            return premiumReelSetActionBuider.Build();
        }
    }
}
