/*
 * Turns bonus game server responses into wheel models. The preview response becomes a start model
 * with one sector per combination, in response order, plus the second currency balance given to
 * the constructor. The play response's first selected item id is matched to a start-model sector,
 * and that sector's value is added to the balance to form the final amount. Each sector's id comes
 * from its combination, its win-all flag from the combination's info JSON, and its value from the
 * first reward's info JSON.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.Model;

namespace BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.Builders
{
    public class CubsAndJoeysWheelBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto,
        CubsAndJoeysWheelBonusStartModel, CubsAndJoeysWheelBonusClickModel>
    {
        /// <summary>
        /// Set only in the constructor; both build methods read it as the starting balance.
        /// </summary>
        private double _secondCurrencyBalance;

        public CubsAndJoeysWheelBonusDataBuilder(double secondCurrencyBalance)
        {
            _secondCurrencyBalance = secondCurrencyBalance;
        }

        public CubsAndJoeysWheelBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var sectors = new List<CubsAndJoeysWheelBonusSectorInfo>();
            foreach (var combination in response.combinations)
            {
                sectors.Add(CreateSectorInfo(combination));
            }

            return new CubsAndJoeysWheelBonusStartModel(MiniGameStartState.Preview, sectors, _secondCurrencyBalance);
        }

        public CubsAndJoeysWheelBonusClickModel BuildClickDto(BonusGameApiPlayDto response,
            CubsAndJoeysWheelBonusStartModel bonusStartDto)
        {
            // First throws if the response has no selected items, and the next First throws if no
            // sector has that id.
            var winSectorId = response.selectedItems.First().itemId;
            var sectorInfo = bonusStartDto.Sectors.First(o => o.SectorId == winSectorId);

            // Example: balance 200 and a sector value of 50 give a final amount of 250. The click
            // model also carries the start model's balance as its start amount.
            var finalSecondCurrency = _secondCurrencyBalance + sectorInfo.Value;

            return new CubsAndJoeysWheelBonusClickModel(response.gameOver ? MiniGameClickState.Finish : MiniGameClickState.Click, sectorInfo,
                bonusStartDto.Balance, finalSecondCurrency);
        }

        private static CubsAndJoeysWheelBonusSectorInfo CreateSectorInfo(CombinationDto combination)
        {
            var combinationId = combination.combinationId;
            var reward = combination.rewards.FirstOrDefault();
            // The anonymous objects only give Json.NET the shape to deserialize into; the fields
            // read back are isWinAll from the combination info and amount from the reward info.
            var rewardInfo = new {isWinAll = false};
            var combinationInfo = JsonConvert.DeserializeAnonymousType(combination.info.ToString(), rewardInfo);

            //Get amount of reward
            var data = new {amount = -1};
            var rewardObject = JsonConvert.DeserializeAnonymousType(reward.info.ToString(), data);
            var value = rewardObject.amount;

            return new CubsAndJoeysWheelBonusSectorInfo(combinationId, value, combinationInfo.isWinAll);
        }
    }
}
