/*
 * Turns bonus game API responses into the wheel's start and click models. Each combination's first
 * reward carries JSON extras. A sector's value is 0 when both isLastLevel and skipStep are true
 * and iconsCount otherwise, and skipStep is passed on as the sector's third argument.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using OneClickMiniGame.MiniGameContainers.MyDearPuppyTaxiWheel.Model;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.WheelLucyCasinoMap.BonusGameContainer.Builders
{
    public class LucyCasinoMapWheelDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, MyDearPuppyTaxiWheelStartModel, MyDearPuppyTaxiWheelClickModel>
    {
        public MyDearPuppyTaxiWheelClickModel BuildClickDto(BonusGameApiPlayDto response, MyDearPuppyTaxiWheelStartModel startDto)
        {
            // The feature number from the first selected item's JSON is used as a position in
            // combinations, not matched against combinationId.
            var selected = JsonConvert.DeserializeAnonymousType(response.selectedItems.First().info.ToString(), new { feature = -1 })
                .feature;

            var reward = JsonConvert.DeserializeAnonymousType(response.combinations[selected].rewards.First().info.ToString(), new
                    { extras = new { isLastLevel = false, iconsCount = 0, skipStep = false } });

            // For example, iconsCount 5 with isLastLevel and skipStep both true gives 0; with
            // isLastLevel false it stays 5.
            var combination = reward.extras.isLastLevel && reward.extras.skipStep ? 0 : reward.extras.iconsCount;

            var sector = new MyDearPuppyWheelSectorInfo(
                selected,
                combination,
                reward.extras.skipStep
            );

            // Every click response is reported as completing the mini game.
            var state = MiniGameClickState.MiniGameCompleted;
            
            return new MyDearPuppyTaxiWheelClickModel(state, sector);
        }

        public MyDearPuppyTaxiWheelStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var state = MiniGameStartState.Active;
            var sectors = new List<MyDearPuppyWheelSectorInfo>();
            // One sector per combination, in response order and identified by combinationId;
            // First() throws InvalidOperationException if a combination has no rewards.
            foreach (var item in response.combinations)
            {
                var reward = JsonConvert.DeserializeAnonymousType(item.rewards.First().info.ToString(), new
                        { extras = new { isLastLevel = false, iconsCount = 0, skipStep = false } });

                var value = reward.extras.isLastLevel && reward.extras.skipStep ? 0 : reward.extras.iconsCount;

                sectors.Add(new MyDearPuppyWheelSectorInfo(item.combinationId, value, reward.extras.skipStep));
            }

            return new MyDearPuppyTaxiWheelStartModel(state, sectors);
        }
    }
}
