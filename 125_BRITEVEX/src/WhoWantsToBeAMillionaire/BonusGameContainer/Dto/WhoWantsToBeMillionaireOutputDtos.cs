/*
 * Turns server responses for one quiz round into view models. The data model parses the JSON info
 * blob for total win, round and hint. It wraps the answered and current items and the combinations
 * with ids up to 7, and builds the win data from the bonus game data. Each item parses its own
 * info blob into a selected flag, a characteristic and a rounded probability that also sets its
 * visible state. When current items exist and HelpId is not 1, the data model reshuffles their
 * probabilities with a generator seeded per round and game.
 */
using System;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Linq.Extras;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer.Dto
{
    public class WhoWantsToBeMillionaireCombinationModel
    {
        public bool Complete;
        public string Type;
        public double Value;
        public int Id;
        public bool Matched;

        public WhoWantsToBeMillionaireCombinationModel(CombinationDto dto)
        {
            Complete = dto.complete;
            // Only the first reward is read, and First throws on an empty sequence, so every
            // combination needs at least one reward.
            Type = dto.rewards.First().type;
            Value = dto.rewards.First().value;
            Id = dto.combinationId;
            Matched = dto.features.Any(f => f.matched);
        }
    }

    public class WhoWantsToBeMillionaireDataModel
    {
        public readonly BonusGameWinDataDto WinData;
        public readonly int GameRoundId;
        public readonly int QuestionId;
        public readonly double TotalWin;
        public readonly WhoWantsToBeMillionaireItemModel[] AnsweredItems;
        public readonly WhoWantsToBeMillionaireItemModel[] Items;
        public readonly WhoWantsToBeMillionaireCombinationModel[] Combinations;
        public readonly int HelpId;
        public readonly string Guid;

        public WhoWantsToBeMillionaireDataModel(ItemDto[] answeredItems, ItemDto[] items, object responseInfo,
                                                CombinationDto[] combinations,
                                                BonusGameData bonusGameData, int? roundId = null)
        {
            var jsonAnonymousTypeWin = new
            {
                roundId = 0,
                hintId = string.Empty,
                gameRound = 0,
                totalWin = 0.0
            };

            var info = JsonConvert.DeserializeAnonymousType(responseInfo.ToString(), jsonAnonymousTypeWin);
            TotalWin = info.totalWin;
            QuestionId = info.gameRound;
            // An explicit roundId from the caller takes precedence over the value in the info
            // blob.
            GameRoundId = roundId ?? info.roundId;
            // Only the hint id text before the first underscore is the lookup key, so hint ids
            // sharing that prefix map to the same HelpId.
            HelpId = WhoWantsToBeMillionaireConstants.HelpItems[info.hintId.Split('_').First()];
            AnsweredItems = GetItems(answeredItems);
            Combinations = combinations.Where(c => c.combinationId <= 7)
                                       .Select(c => new WhoWantsToBeMillionaireCombinationModel(c)).ToArray();
            WinData =
                new BonusGameWinDataDto(
                    bonusGameData,
                    TotalWin);
            Guid = bonusGameData.Guid;
            Items = GetItems(items);

            // Items is null when the caller passes no current items, as the game-over path does,
            // and then no randomization runs.
            if (Items != null && HelpId != 1)
            {
                HintProbabilityRandomization();
            }
        }

        /// <summary>
        /// Keeps only item ids below 4, so ids such as the walk-away id 4 are dropped; a null array
        /// gives null rather than an empty array.
        /// </summary>
        private WhoWantsToBeMillionaireItemModel[] GetItems(ItemDto[] items)
        {
            return items?.Where(item => item.itemId < 4)
                         .Select(item => new WhoWantsToBeMillionaireItemModel(item))
                         .ToArray();
        }

        private void HintProbabilityRandomization()
        {
            // Seeding from the round id and the Guid hash gives the same sequence for the same
            // round and game within one process.
            var rand = new Random(GameRoundId + Guid.GetHashCode());
            var mostProbableItem = Items.MaxBy(i => i.Probability);
            var leftItems = Items.Except(new[] { mostProbableItem });
            var probabilityExceed = 7 - this.GameRoundId;
            var sum = 0;

            foreach (var item in leftItems)
            {
                // 0 as inclusive parameter
                var randomized = rand.Next(probabilityExceed);
                // State was fixed at construction, so a hidden item keeps its Hidden state even if
                // its probability rises here.
                item.Probability += randomized;
                sum += item.Probability;
            }

            // The most probable item takes what is left, so all values total 100. Example: 70, 15,
            // 10, 5 at round 3 give a bound of 4; gains of 2, 0 and 3 make 17, 10 and 8, and the
            // top item becomes 100 - 35 = 65.
            mostProbableItem.Probability = 100 - sum;
        }
    }

    public class WhoWantsToBeMillionaireItemModel
    {
        public WhoWantsToBeMillionaireAnswerItemState State;
        public readonly int Id;
        public readonly bool Selected;
        public readonly int Characteristic;
        public int Probability;

        public WhoWantsToBeMillionaireItemModel(ItemDto dto)
        {
            var jsonAnonymousTypeWin = new
            {
                selected = false,
                characteristic = 0,
                probability = 0.0
            };

            var info = JsonConvert.DeserializeAnonymousType(dto.info.ToString(), jsonAnonymousTypeWin);
            Id = dto.itemId;
            Selected = info.selected;
            Characteristic = info.characteristic;
            // Rounds half up: 12.5 becomes 13, 12.4 becomes 12, and anything below 0.5 becomes 0
            // and so Hidden.
            Probability = (int)(info.probability + 0.5);
            State = Probability == 0
                ? WhoWantsToBeMillionaireAnswerItemState.Hidden
                : WhoWantsToBeMillionaireAnswerItemState.Normal;
        }
        
        public bool IsHidden => State == WhoWantsToBeMillionaireAnswerItemState.Hidden;
    }

    public class WhoWantsToBeMillionaireStartModel : MiniGameStartModel
    {
        public readonly WhoWantsToBeMillionaireDataModel DataModel;

        public WhoWantsToBeMillionaireStartModel(MiniGameStartState state, WhoWantsToBeMillionaireDataModel dataModel) : base(state)
        {
            DataModel = dataModel;
        }
    }
}
