/*
 * Roaming-wild action source bound to one game field. It moves only icons on that field, finds its
 * root node as "<holder>_<field>", and takes reel positions for that field. It also replaces the
 * base "Start Set" and "End Set" animations with zero-length empty actions. The feature set
 * creates one instance per engine index.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Games.Game398.Slot.RoamingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;

namespace BRITEVEX.Machines.Games.Game503.Slot.RoamingWild
{
    internal class GetMeAStoryRoamingWildActionSource : PrinceRoamingWildActionSource
    {
        private readonly int _gameField;
        private readonly string _holder;

        public GetMeAStoryRoamingWildActionSource(int gameField, string holder)
        {
            _gameField = gameField;
            _holder = holder;
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext,
                AbstractIntervalAction>> FillAnimationSets()
        {
            var result = base.FillAnimationSets();
            // Only these two keys are overwritten after the base fill, so every other animation
            // set from the base stays in place.
            result["Start Set"] = EmptySetFunc;
            result["End Set"] = EmptySetFunc;
            return result;
        }

        /// <summary>
        /// A null icon gives a null comparison, which is false, so it does not move.
        /// </summary>
        protected override bool IconShouldMove(IIconLocation icon) => icon?.GameFieldIndex == _gameField;

        protected override AbstractNode GetFeatureRootNode(IFeatureBuilderViewInfo featureBuilderViewInfo)
        {
            // Example: holder "wild_holder" and field 1 search for the node "wild_holder_1".
            return FeatureHolder.BfSearch($"{_holder}_{_gameField}");
        }

        protected override PositionOnReelsEngineDto GetPositionOnReelsEngineDto(IActionFeatureContext featureContext) =>
                featureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(_gameField);

        private AbstractIntervalAction EmptySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
                IActionFeatureContext featureContext) => new EmptyIntervalAction(0);
    }
}
