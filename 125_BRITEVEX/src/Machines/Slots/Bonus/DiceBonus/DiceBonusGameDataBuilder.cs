/*
 * Converts a server CommonResponse into the dice bonus start and click models. Both paths share
 * GetDiceBonusModelData, which reads the level type, win amounts, meter position, jackpot data and
 * dice states. Both paths record totalWin and levelAmount in the shared DataBuilder, and a click
 * also stores the whole response. The meter size comes from the number of COINS values at start
 * and is carried into every later click through the start model.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Bonus.DiceBonus
{
    public class DiceBonusGameDataBuilder : IMinigameDataBuilder<CommonResponse, CommonResponse, DiceBonusStartModel, DiceBonusClickModel>
    {
        private readonly MiniGameDefaultBonusStateProvider _miniGameDefaultBonusStateProvider;
        /// <summary>
        /// Shared store that Save writes into on every start and click.
        /// </summary>
        private DataBuilder _builder;

        /// <summary>
        /// Number of dice created per response; item ids run from 0 to _diceCount - 1.
        /// </summary>
        private readonly int _diceCount;

        public DiceBonusGameDataBuilder(MiniGameDefaultBonusStateProvider miniGameDefaultBonusStateProvider, int diceCount, DataBuilder builder)
        {
            _miniGameDefaultBonusStateProvider = miniGameDefaultBonusStateProvider;
            _diceCount = diceCount;
            _builder = builder;
        }

        public DiceBonusStartModel BuildStartDto(CommonResponse response)
        {
            var scaleMeterValues = GetScaleMeterValues(response);
            var dto = GetDiceBonusModelData(response, scaleMeterValues.Count, true);
            _builder.Save("totalWin", response.totalWin);
            _builder.Save("levelAmount", response.levelAmount);
            return new DiceBonusStartModel(_miniGameDefaultBonusStateProvider.GetStartState(response), dto, scaleMeterValues);
        }

        public DiceBonusClickModel BuildClickDto(CommonResponse response, DiceBonusStartModel startDto)
        {
            // COINS is not read again on a click; the meter size is reused from the start model.
            var dto = GetDiceBonusModelData(response, startDto.BonusModelData.ScaleMeterSize, false);
            _builder.Save("totalWin", response.totalWin);
            _builder.Save("levelAmount", response.levelAmount);
            _builder.Save("LastBonusResponse", response);
            return new DiceBonusClickModel(_miniGameDefaultBonusStateProvider.GetClickState(response), dto);
        }

        private DiceBonusModelData GetDiceBonusModelData(CommonResponse response, int scaleMeterSize, bool isStartBonus)
        {
            // Only the exact string pick gives 1; any other value gives 2, before the cast to
            // LevelType.
            var levelType = response.GetAdditionalValue<string>("LEVEL_TYPE") == "pick" ? 1 : 2;
            var totalWin = response.totalWin;
            var levelWin = response.levelAmount;
            // The meter position is read as a long and narrowed to int.
            var scaleMeterPosition = response.GetAdditionalValue<long>("KEYPOSITION");
            var isJackpotWin = response.GetAdditionalValue<bool>("JACKPOT");
            var grandJackpotPrizePool = response.GetAdditionalValue<double>("PRIZE_POOLS");
            var titleMode = GetDiceBonusRollTitleMode(response.bonusItemInfo);

            return new DiceBonusModelData((LevelType)levelType, totalWin, (int)scaleMeterPosition, levelWin,
                isJackpotWin, grandJackpotPrizePool,
                isStartBonus
                    ? GetStartDiceItems(response)
                    : GetClickDiceItems(response),
                scaleMeterSize,
                response.bonusItemInfo.restoringItems != null
                        ? response.bonusItemInfo.restoringItems.Length
                        : 0,
                titleMode,
                response.bonusItemInfo.pickedItems != null && response.bonusItemInfo.pickedItems.Length != 0);
        }

        private DiceBonusRollTitleMode GetDiceBonusRollTitleMode(BonusItemsInfo bonusItemsInfo)
        {
            // A null restoring array and an empty one both count as a first click.
            return bonusItemsInfo.restoringItems == null
                   || bonusItemsInfo.restoringItems.Length == 0
                ? DiceBonusRollTitleMode.FirstClick
                : DiceBonusRollTitleMode.ContinueClick;
        }

        /// <summary>
        /// Start dice never roll. Each die is Stick, plus Winning when its id appears in
        /// restoringItems, e.g. ids {1,4} among 8 dice give Stick|Winning for dice 1 and 4 and
        /// plain Stick for the other six.
        /// </summary>
        private IReadOnlyList<DiceBonusDiceItem> GetStartDiceItems(CommonResponse response)
        {
            var items = new List<DiceBonusDiceItem>(_diceCount);

            for (int i = 0; i < _diceCount; i++)
            {
                var diceState = DiceBonusDiceState.Stick;

                if (response.bonusItemInfo.restoringItems != null
                    && Array.FindIndex(response.bonusItemInfo.restoringItems, item => item.Id == i) > -1)
                {
                    diceState |= DiceBonusDiceState.Winning;
                }

                items.Add(new DiceBonusDiceItem(i, diceState));
            }

            return items;
        }

        /// <summary>
        /// Dice in restoringItems stay put as Winning|Stick, and every other die rolls. A die in
        /// pickedItems also gets Winning, so restoring {2} and picked {5} yield die 2 =
        /// Winning|Stick, die 5 = Roll|Winning and the rest Roll.
        /// </summary>
        private IReadOnlyList<DiceBonusDiceItem> GetClickDiceItems(CommonResponse response)
        {
            var items = new List<DiceBonusDiceItem>(_diceCount);

            for (int i = 0; i < _diceCount; i++)
            {
                var diceState = DiceBonusDiceState.None;
                var isWinItem = response.bonusItemInfo.restoringItems != null && Array.FindIndex(response.bonusItemInfo.restoringItems, item => item.Id == i) > -1;
                var isStickItem = response.bonusItemInfo.pickedItems != null && Array.FindIndex(response.bonusItemInfo.pickedItems, item => item.Id == i) > -1;

                if (isWinItem)
                {
                    diceState |= DiceBonusDiceState.Winning | DiceBonusDiceState.Stick;
                }
                else
                {
                    diceState |= DiceBonusDiceState.Roll;
                }

                if (isStickItem)
                {
                    diceState |= DiceBonusDiceState.Winning;
                }

                items.Add(new DiceBonusDiceItem(i, diceState));
            }

            return items;
        }

        private IReadOnlyList<double> GetScaleMeterValues(CommonResponse response)
        {
            var meterValues = new List<double>();
            var coins = response.GetAdditionalValue<object[]>("COINS");
            foreach (var coin in coins)
                meterValues.Add(Convert.ToDouble(coin));
            return meterValues;
        }
    }
}
