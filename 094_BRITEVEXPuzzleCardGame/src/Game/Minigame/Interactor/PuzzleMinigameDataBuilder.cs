/*
 * Turns bonus-game API responses into PuzzleGameData made of game info, items and reward
 * combinations. Build reads a preview response and BuildFromDiff reads a play response; both use
 * the same helpers and differ only in which item array they read. Each JSON `info` object is
 * parsed with Newtonsoft by deserializing its ToString() text into a small anonymous template.
 * Each reward goes through the same chain: the type string is read, GOODS is refined by a nested
 * rewardType, a value is picked for that type, and the asset provider supplies a URL.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor {
    using System.Collections.Generic;
    using System.Linq;
    using global::BonusGame.Api.Model.Dto.V1;
    using Common.Model;
    using Newtonsoft.Json;
    using BRITEVEX.PuzzleCardGame.API;

    public class PuzzleMinigameDataBuilder : IPuzzleMinigameDataBuilder {
        private readonly IPuzzleMinigameAssetsProvider _assetProvider;

        private readonly IPuzzleGameItemBuilder _itemBuilder;

        public PuzzleMinigameDataBuilder(
            IPuzzleMinigameAssetsProvider assetProvider,
            IPuzzleGameItemBuilder itemBuilder
        ) {
            _assetProvider = assetProvider;
            _itemBuilder = itemBuilder;
        }

        public PuzzleGameData Build(BonusGameApiPreviewDto dto) {
            var info = this.ExtractGameInfo(dto.info);
            var items = this.ExtractItems(dto.items);
            var combinations = this.ExtractCombinations(dto.combinations);

            return new(items, combinations, info);
        }

        /// <summary>
        /// Items come from `selectedItems`, so the result holds only the items the play response
        /// reports, not the full board.
        /// </summary>
        public PuzzleGameData BuildFromDiff(BonusGameApiPlayDto dto) {
            var info = this.ExtractGameInfo(dto.info);
            var items = this.ExtractItems(dto.selectedItems);
            var combinations = this.ExtractCombinations(dto.combinations);

            return new(items, combinations, info);
        }

        private PuzzleGameInfo ExtractGameInfo(object info) {
            var anon = new {
                roundId = 0,
                picksLeft = 0,
                purchasesLeft = 0,
            };

            // The template sets the shape and the defaults, so a key missing from the JSON leaves
            // its field at 0; a null `info` throws at ToString().
            anon = JsonConvert.DeserializeAnonymousType(info.ToString(), anon);

            return new(anon.roundId, anon.picksLeft, anon.purchasesLeft);
        }

        private IEnumerable<PuzzleGameItem> ExtractItems(
            ItemDto[] itemDtos
        ) => itemDtos.Select(
            item => {
                return _itemBuilder.Build(item);
            }
        );

        private IEnumerable<PuzzleGameCombination> ExtractCombinations(
            CombinationDto[] combinationDtos
        ) {
            // This variable is only a type template; it is overwritten inside the deferred Select,
            // so every enumeration parses each combination's info again.
            var combinationInfoDto = new { featureId = 0 };

            return combinationDtos.Select(c => {
                combinationInfoDto = JsonConvert.DeserializeAnonymousType(c.info.ToString(), combinationInfoDto);

                // Only the first reward counts. A null or empty `rewards` array gives null, which
                // becomes a None reward.
                var rewardDto = c.rewards?.FirstOrDefault();

                return new PuzzleGameCombination(
                    CreateCombinationReward(rewardDto), 
                    c.combinationId,
                    combinationInfoDto.featureId
                );
            });
        }

        private PuzzleGameReward CreateCombinationReward(
            RewardDto? dto
        ) {
            if (dto != null) {
                var type = GetRewardTypeFromString(dto.type, dto.info);
                var value = GetRewardValue(type, dto);
                var assetUrl = _assetProvider.GetRewardAssetUrl(type);

                return new PuzzleGameReward(type, value, assetUrl);
            }

            // Fallback reward with value 0 and an empty asset URL, so callers never get a null
            // reward.
            return new PuzzleGameReward(PuzzleGameRewardType.None, 0, string.Empty);
        }
        
        private static PuzzleGameRewardType GetRewardTypeFromString(
            string rewardTypeStr, 
            object info
        ) {
            // Any string other than COINS or GOODS maps to None, which later forces a value of 0.
            switch (rewardTypeStr) {
                case "COINS":
                    return PuzzleGameRewardType.Coins;
                case "GOODS":
                    return GetGoodsType(info);
            }

            return PuzzleGameRewardType.None;
        }

        private static PuzzleGameRewardType GetGoodsType(
            object info
        ) {
            var anon = new { rewardType = string.Empty };

            anon = JsonConvert.DeserializeAnonymousType(info.ToString(), anon);

            // For example, info {"rewardType":"GEMS"} gives Gems; an absent or unlisted rewardType
            // falls through to None.
            switch (anon.rewardType) {
                case "GEMS":
                    return PuzzleGameRewardType.Gems;
                case "CARD_PACKAGE":
                    return PuzzleGameRewardType.CardPackage;
                case "BINGO_PACKAGE":
                    return PuzzleGameRewardType.BingoPackage;
                case "SL_DICE_ROLLS":
                    return PuzzleGameRewardType.SlDiceRolls;
                case "PUZZLE_PACKAGE":
                    return PuzzleGameRewardType.Puzzle;
                case "BLAST_EXTRA_PICKS":
                    return PuzzleGameRewardType.BlastExtraPicks;
                case "HIDDEN_OBJECTS_HINTS":
                    return PuzzleGameRewardType.HiddenObjectsHints;
                case "SHINY_PACKAGE":
                    return PuzzleGameRewardType.ShinyCard;
                case "GOLDEN_TICKET":
                    return PuzzleGameRewardType.GoldenTicket;
                case "GOLD_PACKAGE":
                    return PuzzleGameRewardType.GoldenCard;
            }

            return PuzzleGameRewardType.None;
        }

        private static double GetRewardValue(
            PuzzleGameRewardType type,
            RewardDto dto
        ) {
            // Coins use the DTO's own value, and package or card rewards count as exactly 1. None
            // gives 0, and the other goods read `amount` from info, so Gems with {"amount":50}
            // give 50.
            switch (type) {
                case PuzzleGameRewardType.Coins:
                    return dto.value;
                case PuzzleGameRewardType.CardPackage:
                case PuzzleGameRewardType.BingoPackage:
                case PuzzleGameRewardType.ShinyCard:
                case PuzzleGameRewardType.GoldenCard:
                    return 1;
                default:
                    return type == PuzzleGameRewardType.None
                        ? 0
                        : GetGoodsAmount(dto.info);
            };
        }

        private static double GetGoodsAmount(
            object info
        ) {
            // If `amount` is missing, the value is 0.
            var anon = new { amount = 0d };

            anon = JsonConvert.DeserializeAnonymousType(info.ToString(), anon);

            return anon.amount;
        }
    }
}
