/*
 * Turns the preview reward's info JSON into the start model. The free-spins reward is then built
 * from that start model alone, and the play response is not read.
 */
using System;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.HappyPawsSuperFsBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.HappyPawsSuperFsBonus.BonusGameContainer.Builders {
    public class HappyPawsSuperFsBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, HappyPawsSuperFsBonusStartModel,
        HappyPawsSuperFsBonusClickModel> {
        private readonly BonusGameData _bonusGameData;
        /// <summary>
        /// Threshold below which totalBetValue counts as absent.
        /// </summary>
        private const double Tolerance = 0.001;

        public HappyPawsSuperFsBonusDataBuilder(BonusGameData bonusGameData) {
            _bonusGameData = bonusGameData;
        }

        public HappyPawsSuperFsBonusStartModel BuildStartDto(BonusGameApiPreviewDto response) {
            var reward = response.combinations.First().rewards.First();
            // The template's values also set the fallbacks: a missing fsmode or amount reads as
            // -1, and missing bets read as 0.0.
            var json = JsonConvert.DeserializeAnonymousType(reward.info.ToString(), new {
                fsmode = -1,
                amount = -1,
                betValue = 0.0,
                totalBetValue = 0.0,
            });
            // fsmode becomes RoundId and amount becomes FreeSpinsCount. When totalBetValue is
            // within Tolerance of zero, the total is derived instead: betValue 0.2 times 50 lines
            // gives 10.0.
            return new HappyPawsSuperFsBonusStartModel(MiniGameStartState.Start, json.fsmode, json.amount, json.betValue,
                Math.Abs(json.totalBetValue) > Tolerance ? json.totalBetValue : json.betValue * HappyPawsSuperFsBonusConstants.LinesCount);
        }

        /// <summary>
        /// The reward type is ReplaceFreeSpins. The count, round, bet and total bet come from the
        /// start model, and the remaining amounts are 0.0 or null.
        /// </summary>
        public HappyPawsSuperFsBonusClickModel BuildClickDto(BonusGameApiPlayDto response, HappyPawsSuperFsBonusStartModel startDto) {
            var freeSpinsRewardDataDto = new BonusFreeSpinsRewardDataDto(_bonusGameData, startDto.FreeSpinsCount, startDto.RoundId, null, 0.0,
                startDto.BetValue, BonusFreeSpinsRewardDataTypes.ReplaceFreeSpins, 0.0, null, startDto.TotalBetValue);
            return new HappyPawsSuperFsBonusClickModel(MiniGameClickState.End, freeSpinsRewardDataDto);
        }
    }
}
