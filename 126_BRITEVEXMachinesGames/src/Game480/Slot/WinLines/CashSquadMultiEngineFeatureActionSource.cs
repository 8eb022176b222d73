/*
 * A multi-engine feature action source that changes how animation sets are built. The "Repeated
 * per win line silent animation Set" becomes a RepeatInterval over a series: the base's
 * all-win-lines animation, then its silent per-win-line animation. The two per-win-line set ids
 * get series builders, and every other id gets a parallel builder.
 */
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Factories;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Sounds;
using System.Collections.Generic;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Games.Game480.Slot.WinLines
{
    public class CashSquadMultiEngineFeatureActionSource<T> : MultiEngineFeatureActionSource<T> where T : IFeatureModelDto, IFeatureViewDto
    {
        public CashSquadMultiEngineFeatureActionSource(Dictionary<int, FeatureActionSourceBase> featureActionSources) :
            base(featureActionSources)
        {
        }

        public override AbstractIntervalAction GetAnimationById(string animationSetId, IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            if (animationSetId == "Repeated per win line silent animation Set")
            {
                // The outer builder only wraps the RepeatInterval. The inner series builder orders
                // the two base animations.
                var mainActionBuilder = SeriesActionBuilder.CreateActionBuilder();
                var seriesActionBuilder = SeriesActionBuilder.CreateActionBuilder();
                // Both parts come from the base under their own ids, so their contents follow the
                // base's handling of those sets.
                seriesActionBuilder.Add(base.GetAnimationById("All win lines animation Set", featureBuilderViewInfo, featureContext));
                seriesActionBuilder.Add(base.GetAnimationById("Per win line silent animation Set", featureBuilderViewInfo, featureContext));
                mainActionBuilder.Add(new RepeatInterval(seriesActionBuilder.Build(), 0));

                return mainActionBuilder.Build();
            }

            // Every other id is left entirely to the base.
            return base.GetAnimationById(animationSetId, featureBuilderViewInfo, featureContext);
        }

        protected override IActionBuilder CreateActionBuilder(string animationSetId)
        {
            // Only these two ids get a series builder, so their steps run one after another. Any
            // other id, such as "All win lines animation Set", gets a parallel builder.
            if (animationSetId == "Per win line animation with sounds Set" ||
                animationSetId == "Per win line silent animation Set")
            {
                return SeriesActionBuilder.CreateActionBuilder();
            }
            return ParallelActionBuilder.CreateActionBuilder();
        }
    }
}
