/*
 * Turns stamp card DTOs into StampCardModel objects one for one, keeping the input order. Each
 * card's nested current game is handed to the injected mini-game builder as a Preview game. The
 * reward shown on each card depends on whether the mini-game feature is on.
 */
using BRITEVEX.StampCards.Api.Dto;
using BRITEVEX.StampCards.Dto;

namespace BRITEVEX.StampCards.Model.Builder
{
    public class StampCardModelBuilder : IStampCardModelBuilder
    {
        private readonly IStampMiniGameModelBuilder _currentMinigameBuilder;

        public StampCardModelBuilder(IStampMiniGameModelBuilder currentMinigameBuilder)
        {
            _currentMinigameBuilder = currentMinigameBuilder;
        }

        public StampCardModel[] BuildStampCardModels(StampCardDto[] cardDtos, bool isStampMiniGameEnabled)
        {
            var models = new StampCardModel[cardDtos.Length];

            for (var i = 0; i < cardDtos.Length; i++)
            {
                models[i] = BuildStampCardModel(cardDtos[i], isStampMiniGameEnabled);
            }

            return models;
        }

        private StampCardModel BuildStampCardModel(StampCardDto cardDto, bool isStampMiniGameEnabled)
        {
            // With the mini-game on and a gold amount of zero or more, the gold amount is the
            // predicted bonus. For example, enabled with gold 0 gives 0, while gold -1 or the
            // feature off falls back to rewardAmount.
            var predictedBonusAmount = isStampMiniGameEnabled && cardDto.goldItemRewardAmount >= 0
                ? cardDto.goldItemRewardAmount
                : cardDto.rewardAmount;
            var currentGame = _currentMinigameBuilder.BuildMiniGame(cardDto.currentGame, StampMiniGameType.Preview);
            // A null gameId becomes an empty string, so the model's GameId is never null.
            return new StampCardModel(
                cardDto.targetStampsCount, 
                cardDto.reachedStampsCount,
                predictedBonusAmount, 
                cardDto.bonusMultiplier, 
                cardDto.expireIn, 
                cardDto.stampTypes, 
                currentGame,
                cardDto.gameId ?? string.Empty);
        }
    }
}
