/*
 * Builds the reel animations for the sticky-icon feature from the icon positions in the feature's
 * view DTO. Two named animation sets are exposed. One redraws every sticky icon as the silver
 * sticky icon on the reel engine of its own game field. The other redraws each position on one
 * fixed engine with a randomly picked icon id. OnInitialize must run before either animation is
 * built, because it sets the engines and the random generator they use.
 */
using System;
using System.Collections.Generic;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Games.Game478.Slot.MightySilverDeluxeStickyIconsFeature
{
    public class MightySilverDeluxeStickyIconsActionSource : FeatureActionSourceBase
    {
        private ReelEngine _reelEngine;
        private Random _gameRandom;
        /// <summary>
        /// All engines from the multi-engine context, indexed by each icon's GameFieldIndex.
        /// </summary>
        private IReadOnlyList<ReelEngine> _reelEngines;

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            FillAnimationSets()
        {
            // The feature looks up these keys by name, so they must match character for character,
            // including the space in the second key.
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                { "ResetStickyIconsOnViewReel", ResetStickyIconsOnViewReel },
                { "ReplaceStickyIcon Set", ReplaceStickyIconsAnim }
            };
        }

        private AbstractIntervalAction ReplaceStickyIconsAnim(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var builder = SeriesActionBuilder.CreateActionBuilder();
            builder.Add(GetReplaceIconsAnimations(featureBuilderViewInfo));
            return builder.Build();
        }

        private AbstractIntervalAction GetReplaceIconsAnimations(IFeatureBuilderViewInfo featureBuilderViewInfo)
        {
            var parallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();
            // Every icon change goes into one parallel action, so all positions redraw at once.
            // The cast throws unless the current view DTO is a MightySilverDeluxeStickyIconInfo.
            foreach (var stickyIcon in ((MightySilverDeluxeStickyIconInfo)featureBuilderViewInfo
                         .CurrentFeatureViewDto).StickyIcons)
            {
                parallelActionBuilder.Add(new ChangeReelIconDrawIdAction(_reelEngines[stickyIcon.GameFieldIndex],
                    MightySilverDeluxeConstants.SilverStickyIconId, stickyIcon.ReelIndex, stickyIcon.LineIndex, false));
            }

            return parallelActionBuilder.Build();
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // Index 1 takes the second engine of the context; the reset animation only touches
            // this engine.
            _reelEngine = featureInitializeContext.ReelEngines[1];
            _gameRandom = new Random();
            // Requires the initialize context to be a MultiEngineFeatureInitializeContext,
            // otherwise the cast throws.
            _reelEngines = ((MultiEngineFeatureInitializeContext)featureInitializeContext).ReelEngines;
        }

        private AbstractIntervalAction ResetStickyIconsOnViewReel(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var stickyIconDtoModel = (MightySilverDeluxeStickyIconInfo)featureBuilderViewInfo.CurrentFeatureViewDto;
            var builder = ParallelActionBuilder.CreateActionBuilder();
            builder.Add(ReplaceStickyIcons(stickyIconDtoModel.StickyIcons, 2));
            
            return builder.Build();
        }

        private AbstractIntervalAction ReplaceStickyIcons(List<ReelLinePositionIconInfo> stickyIconsInfo,
            int targetReplaceIconId)
        {
            var builder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var stickyIcon in stickyIconsInfo)
            {
                // Random.Next excludes its upper bound, so the id is at least StartIndexIcon and
                // below LastIndexIcon. With bounds 5 and 9, for example, the picks run from 5 to
                // 8.
                var randomIdForChange = _gameRandom.Next(
                    MightySilverDeluxeConstants.CoinGrabGreenIcons["StartIndexIcon"],
                    MightySilverDeluxeConstants.CoinGrabGreenIcons["LastIndexIcon"]);
                builder.Add(new ChangeReelIconDrawIdAction(_reelEngine,
                    randomIdForChange, stickyIcon.Position, false));
            }

            return builder.Build();
        }
    }
}
