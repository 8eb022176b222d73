/*
 * Turns bonus game server responses into the models the dice bonus screen plays: BuildStartDto
 * reads the preview response and BuildClickDto reads each play response. Fields of the JSON info
 * payload are read by deserializing into anonymous types, whose defaults fill in missing values.
 * Between calls the builder keeps the last play response, the last total win and a growing list of
 * dice already won. BuildStartDto must run first to set the win baseline, and clicks must come in
 * order for sticky dice and win deltas to come out right.
 */
namespace BRITEVEX.Lucky8DiceBonus.BonusGameContainer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::BonusGame.Api.Model.Dto;
    using global::BonusGame.Api.Model.Dto.V1;
    using BonusGame.Common;
    using Contracts;
    using Dto;
    using MinigameCore.Contracts;
    using MinigameCore.Dto;
    using Newtonsoft.Json;

    public class Lucky8DiceBonusGameDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, Lucky8DiceBonusStartModel, Lucky8DiceBonusClickModel>
    {
        /// <summary>
        /// Number of dice built into each model, and also the bound on which combination ids count
        /// as progress.
        /// </summary>
        private readonly int _diceCount;
        /// <summary>
        /// Dice won in earlier clicks, which GetClickDiceItems marks Winning|Stick. BuildClickDto
        /// fills this list and empties it on a play-again level.
        /// </summary>
        private readonly List<Lucky8DiceBonusDiceItem> _restoringItems;
        private readonly BonusGameData _bonusGameData;

        /// <summary>
        /// Null until the first click; on the next click the selected items of this response are
        /// added to _restoringItems.
        /// </summary>
        private BonusGameApiPlayDto _previousPlayResponse;
        /// <summary>
        /// Total win of the last built model, used as the baseline for the next click's win delta.
        /// </summary>
        private double _previousTotalWin;

        public Lucky8DiceBonusGameDataBuilder(BonusGameData bonusGameData, int diceCount)
        {
            _bonusGameData = bonusGameData;
            _diceCount = diceCount;
            _restoringItems = new List<Lucky8DiceBonusDiceItem>();
        }

        public Lucky8DiceBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // roundId falls back to -1 when absent, so only an explicit 0 gives Restore; any other
            // value, or none, gives Start.
            var startCombination = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new { roundId = -1 });
            var miniGameState = startCombination.roundId == 0 ? MiniGameStartState.Restore : MiniGameStartState.Start;

            // The count of scale meter values becomes the model's scale meter size, and click
            // models copy that size from the start model.
            var scaleMeterValues = GetScaleMeterValues(response);
            var lucky8DiceModel = GetDiceBonusStartData(response, scaleMeterValues.Count, startCombination.roundId == 0);
            var lucky8DiceStartModel = new Lucky8DiceBonusStartModel(miniGameState, lucky8DiceModel, scaleMeterValues);

            return lucky8DiceStartModel;
        }

        public Lucky8DiceBonusClickModel BuildClickDto(BonusGameApiPlayDto response, Lucky8DiceBonusStartModel startDto)
        {
            var state = response.gameOver ? MiniGameClickState.Over : MiniGameClickState.Continue;

            // On the first click the sticky dice come from the start model; after that they come
            // from the previous response. Dice picked in the current response are therefore not
            // yet sticky and gain Winning only through the clicked check.
            if (_previousPlayResponse != null)
            {
                if (_previousPlayResponse.selectedItems != null)
                {
                    _restoringItems.AddRange(_previousPlayResponse.selectedItems.Select(i => new Lucky8DiceBonusDiceItem(i.itemId, Lucky8DiceBonusDiceState.Winning)));
                }
            }
            else
            {
                // This compares with equality, not a flag test, so a die whose state also has
                // Unselected is not added. Example: if start dice 2 and 5 are Winning|Stick, both
                // are sticky in the first click model.
                _restoringItems.AddRange(startDto.BonusModelData.DiceBonusDiceItems.Where(i => i.State == (Lucky8DiceBonusDiceState.Winning | Lucky8DiceBonusDiceState.Stick)));
            }

            var lucky8DiceModel = GetDiceBonusClickData(response, startDto);
            // The list is cleared after the model is built, so this click still shows its sticky
            // dice and the next click starts with none.
            if (lucky8DiceModel.Lucky8DiceBonusLevelType == Lucky8DiceBonusLevelType.PlayAgain ||
                lucky8DiceModel.Lucky8DiceBonusLevelType == Lucky8DiceBonusLevelType.PlayedAgain)
            {
                _restoringItems.Clear();
            }
            _previousPlayResponse = response;

            var lucky8DiceClickModel = new Lucky8DiceBonusClickModel(state, lucky8DiceModel);

            return lucky8DiceClickModel;
        }

        private Lucky8DiceBonusModelData GetDiceBonusStartData(BonusGameApiPreviewDto response, int scaleMeterSize, bool isStartBonus)
        {
            var diceDtoItems = GetBonusItems(response.items);
            var picksLeft = JsonConvert.DeserializeAnonymousType(response.info.ToString(),
                new { picksLeft = 0 }).picksLeft;
            // A picksLeft of 1 gives PlayAgain; a missing value reads as 0 and gives Default.
            var nextLucky8LevelType = picksLeft == 1 ? Lucky8DiceBonusLevelType.PlayAgain : Lucky8DiceBonusLevelType.Default;
            // Takes the first complete combination whose id is below _diceCount, or 0 if there is
            // none. Unlike the click path, an id equal to _diceCount is not counted here.
            var nextCombination = response.combinations.FirstOrDefault(i => i.complete && i.combinationId < _diceCount)?.combinationId ?? 0;
            // Example: with combination 3 complete and two dice Winning|Stick, progress is 1, and
            // the last argument is true because 3 differs from 1.
            var currentProgress = nextCombination - diceDtoItems.Count(i => i.State == (Lucky8DiceBonusDiceState.Winning | Lucky8DiceBonusDiceState.Stick));
            var startTotalWin = GetStartTotalWin(response);
            var bonusWinData = new BonusGameWinDataDto(_bonusGameData, startTotalWin);
            _previousTotalWin = startTotalWin;

            var lucky8DiceModelData = new Lucky8DiceBonusModelData(nextLucky8LevelType, bonusWinData, nextCombination, 0, false, 0, diceDtoItems, scaleMeterSize, currentProgress, GetDiceBonusRollTitleMode(nextCombination, picksLeft), nextCombination != currentProgress);

            return lucky8DiceModelData;
        }

        private List<Lucky8DiceBonusDiceItem> GetBonusItems(ItemDto[] items)
        {
            var result = new List<Lucky8DiceBonusDiceItem>(_diceCount);

            // Every die starts as Stick. A selected item adds Winning, and an unselected item with
            // a feature adds both Winning and Unselected. A missing item, a null array, or an item
            // with neither stays Stick only. If an id repeats, the first matching item is used.
            for (var index = 0; index < _diceCount; index++)
            {
                var state = Lucky8DiceBonusDiceState.Stick;
                var selectedItemDto = items?.Where(i => i.itemId == index).FirstOrDefault();
                if (selectedItemDto != null)
                {
                    var info = JsonConvert.DeserializeAnonymousType(selectedItemDto.info.ToString(),
                    new { selected = false, last = false, feature = -1, mult = -1 });

                    if (info.selected)
                    {
                        state |= Lucky8DiceBonusDiceState.Winning;
                    }
                    else if (info.feature != -1)
                    {
                        state |=  Lucky8DiceBonusDiceState.Winning | Lucky8DiceBonusDiceState.Unselected;
                    }
                }

                result.Add(new Lucky8DiceBonusDiceItem(index, state));
            }

            return result;
        }

        private Lucky8DiceBonusModelData GetDiceBonusClickData(BonusGameApiPlayDto response, Lucky8DiceBonusStartModel startDto)
        {
            var picksLeft = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new { picksLeft = 0 }).picksLeft;
            Lucky8DiceBonusLevelType nextLucky8LevelType;
            if (response.selectedItems == null)
            {
                // When there are no selected items, gameOver gives End and otherwise the level is
                // PlayAgain.
                nextLucky8LevelType = response.gameOver ? Lucky8DiceBonusLevelType.End : Lucky8DiceBonusLevelType.PlayAgain;
            }
            else
            {
                nextLucky8LevelType = picksLeft == 1 ? Lucky8DiceBonusLevelType.PlayAgain : Lucky8DiceBonusLevelType.Default;
            }

            // This reads the fixed indices 9 and 10, so combinations must have at least 11 entries
            // or this line throws IndexOutOfRangeException. If either combination is complete, the
            // level becomes PlayedAgain.
            if (response.combinations[9].complete || response.combinations[10].complete)
            {
                nextLucky8LevelType = Lucky8DiceBonusLevelType.PlayedAgain;
            }
            
            // This uses <= here, so a complete combination whose id equals _diceCount counts. With
            // 8 dice, a complete combination 8 makes the fifth argument true.
            var nextCombination = response.combinations.FirstOrDefault(i => i.complete && i.combinationId <= _diceCount)?.combinationId ?? 0;

            // Example: with combination 5 complete and 2 dice selected in this response, progress
            // is 3.
            var currentProgress = nextCombination - (response.selectedItems?.Length ?? 0);

            var totalWin = GetClickTotalWin(response);
            var bonusWinData = new BonusGameWinDataDto(_bonusGameData, totalWin);
            // Example: a previous total of 10 and a new total of 25 give a delta of 15, and 25
            // becomes the baseline for the next click.
            var winDelta = totalWin - _previousTotalWin;
            _previousTotalWin = totalWin;

            var lucky8DiceModelData = new Lucky8DiceBonusModelData(
                nextLucky8LevelType,
                bonusWinData,
                nextCombination,
                winDelta,
                nextCombination == _diceCount,
                100,
                GetClickDiceItems(response),
                startDto.BonusModelData.ScaleMeterSize,
                currentProgress,
                GetDiceBonusRollTitleMode(nextCombination, picksLeft),
                nextCombination != currentProgress);

            return lucky8DiceModelData;
        }

        /// <summary>
        /// Callers pass the next combination as currentProgress. FirstClick is returned only when
        /// that value is 0 and picksLeft is exactly 2; every other case gives ContinueClick.
        /// </summary>
        private Lucky8DiceBonusRollTitleMode GetDiceBonusRollTitleMode(int currentProgress, int picksLeft)
        {
            if (currentProgress == 0 && picksLeft == 2)
            {
                return Lucky8DiceBonusRollTitleMode.FirstClick;
            }

            return Lucky8DiceBonusRollTitleMode.ContinueClick;
        }

        private IReadOnlyList<Lucky8DiceBonusDiceItem> GetClickDiceItems(BonusGameApiPlayDto response)
        {
            var result = new List<Lucky8DiceBonusDiceItem>(_diceCount);

            for (int i = 0; i < _diceCount; i++)
            {
                var state = Lucky8DiceBonusDiceState.None;

                // Dice from earlier clicks become Winning|Stick and all others Roll. A die clicked
                // in this response also gains Winning, so a new pick reads Roll|Winning.
                var selected = _restoringItems != null && _restoringItems.Any(item => item.Id == i);
                var wasClicked = response.selectedItems != null && Array.FindIndex(response.selectedItems, item => item.itemId == i) > -1;

                if (selected)
                {
                    state |= Lucky8DiceBonusDiceState.Winning | Lucky8DiceBonusDiceState.Stick;
                }
                else
                {
                    state |= Lucky8DiceBonusDiceState.Roll;
                }

                if (wasClicked)
                {
                    state |= Lucky8DiceBonusDiceState.Winning;
                }

                result.Add(new Lucky8DiceBonusDiceItem(i, state));
            }

            return result;
        }

        private double GetStartTotalWin(BonusGameApiPreviewDto response)
        {
            // Only totalWin is returned, and it falls back to 0.0 when the payload lacks it.
            return JsonConvert.DeserializeAnonymousType(response.info.ToString(),
                new { bonusCombination = -1, var = 0, totalWin = 0.0 }).totalWin;
        }

        private double GetClickTotalWin(BonusGameApiPlayDto response)
        {
            return JsonConvert.DeserializeAnonymousType(response.info.ToString(),
                new { totalWin = 0.0 }).totalWin;
        }

        private IReadOnlyList<double> GetScaleMeterValues(BonusGameApiPreviewDto response)
        {
            var result = new List<double>();

            // Takes the first reward value of each combination whose rewards are not null, in
            // response order, and skips combinations without rewards. An empty rewards array makes
            // First throw InvalidOperationException.
            foreach (var combination in response.combinations)
            {
                if (combination.rewards != null)
                {
                    result.Add(combination.rewards.First().value);
                }
            }

            return result;
        }
    }
}
