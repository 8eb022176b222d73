/*
 * Supplies the wild animation sets: FillAnimationSets maps the set names "Play Set" and "Stop Set"
 * to the methods that build their interval actions, and OnInitialize keeps the reel engines from
 * the initialize context.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using ReelsEngine;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildAnimationFeature
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal partial class ChasingFirefliesWildAnimationActionSource : FeatureActionSourceBase
    {
        private IReadOnlyList<ReelEngine> _reelEngines;

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
        FillAnimationSets()
        {
            // A new dictionary is built on each call, and its keys are the set names the feature
            // looks up.
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>()
            {
                {"Play Set", PlayIconsAnimationAction},
                {"Stop Set", StopAnimIconEntity}
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // Stays null until OnInitialize runs, and is replaced on each later initialization.
            _reelEngines = featureInitializeContext.ReelEngines;
        }
    }
}
