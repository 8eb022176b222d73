/*
 * Assembles a BonusGameState from either a preview or a play response. Both paths parse the
 * untyped info JSON into BonusGameInfo and build items and combinations through the injected
 * builders. A provisional state with a RegularPick placeholder lets the step builder inspect info
 * and combinations. The final state then reuses the same objects with the step it returned.
 */
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.ElevatorMiniGame.BonusGame.Dto;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Builder
{
    internal class BonusGameStateBuilder : IBonusGameStateBuilder
    {
        private readonly IBonusGameItemBuilder _itemBuilder;
        private readonly IBonusGameCombinationBuilder _combinationBuilder;
        private readonly IBonusGameStepBuilder _bonusGameStepBuilder;

        public BonusGameStateBuilder(IBonusGameItemBuilder itemBuilder, IBonusGameCombinationBuilder combinationBuilder,
            IBonusGameStepBuilder bonusGameStepBuilder)
        {
            _itemBuilder = itemBuilder;
            _combinationBuilder = combinationBuilder;
            _bonusGameStepBuilder = bonusGameStepBuilder;
        }

        public BonusGameState BuildStateFromPreview(BonusGameApiPreviewDto dto)
        {
            var info = BuildGameInfo(dto.info);
            var items = _itemBuilder.BuildItems(dto.items);
            var combinations = _combinationBuilder.BuildCombinations(dto.combinations);

            // The step builder takes a whole state, so this one carries a placeholder step and is
            // thrown away once the real step is known.
            var currentState = new BonusGameState(items, combinations, info, BonusGameStep.RegularPick);
            var gameStep = _bonusGameStepBuilder.BuildGameStep(currentState);

            return new BonusGameState(items, combinations, info, gameStep);
        }

        public BonusGameState BuildStateFromPlay(BonusGameApiPlayDto dto)
        {
            var info = BuildGameInfo(dto.info);
            // A play response may omit selectedItems, which becomes an empty array. A preview with
            // null items instead makes BuildItems throw.
            var items = dto.selectedItems == null ? new BonusGameItem[0] : _itemBuilder.BuildItems(dto.selectedItems);
            var combinations = _combinationBuilder.BuildCombinations(dto.combinations);

            var currentState = new BonusGameState(items, combinations, info, BonusGameStep.RegularPick);
            var gameStep = _bonusGameStepBuilder.BuildGameStep(currentState);

            return new BonusGameState(items, combinations, info, gameStep);
        }

        private BonusGameInfo BuildGameInfo(object info)
        {
            // simpleValues is parsed into BonusGameInfoSimpleValues, while picksLeft sits beside
            // it at the top level of the info JSON.
            var templateObject = new
            {
                simpleValues = new BonusGameInfoSimpleValues(),
                picksLeft = 0
            };
            var jsonContent = info.ToString();
            var anonymous = JsonConvert.DeserializeAnonymousType(jsonContent, templateObject);

            // The JSON field maxLevelId is stored as LevelMax.
            return new BonusGameInfo(
                anonymous.simpleValues.level,
                anonymous.simpleValues.maxLevelId,
                anonymous.picksLeft,
                anonymous.simpleValues.lastLevelReached,
                anonymous.simpleValues.waitExtraPickAfterBomb);
        }
    }
}
