/*
 * Sticky-icons action source bound to one game field. It processes only icons on that field and
 * finds its root node as "<holder>_<field>". It swaps the base "Start Set" and "End Set"
 * animations for zero-length empty actions, and it passes the multiplier map to the base.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Games.Game398.Slot.StickyFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game503.Slot.StickyIcons
{
    internal class GetMeAStoryStickyIconsActionSource : PrinceStickyIconsFeatureActionSource
    {
        private readonly int _gameField;
        private readonly string _holder;

        public GetMeAStoryStickyIconsActionSource(int gameField, string holder, Dictionary<int, int> multiplierMap)
                : base(multiplierMap)
        {
            _gameField = gameField;
            _holder = holder;
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext,
                AbstractIntervalAction>> FillAnimationSets()
        {
            var result = base.FillAnimationSets();
            // Only these two entries change, and every other animation set filled by the base is
            // kept.
            result["Start Set"] = EmptySetFunc;
            result["End Set"] = EmptySetFunc;
            return result;
        }

        protected override AbstractNode GetFeatureRootNode(IFeatureBuilderViewInfo featureBuilderViewInfo)
        {
            // Example: holder "sticky_holder" and field 2 search for the node "sticky_holder_2".
            return FeatureHolder.BfSearch($"{_holder}_{_gameField}");
        }

        protected override bool ShouldProceed(IIconLocation icon)
        {
            // A null icon compares as false and is not processed.
            return icon?.GameFieldIndex == _gameField;
        }

        private AbstractIntervalAction EmptySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
                IActionFeatureContext featureContext) => new EmptyIntervalAction(0);
    }
}
