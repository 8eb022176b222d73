/*
 * Turns bonus API responses into models for the super free-spins bonus. The preview response
 * supplies the mode, the free spins count and the total bet. The click model packs those
 * start-model values, together with the stored bonus game data, into a free-spins reward that
 * replaces free spins.
 */
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer.Builders
{
    public class CubsAndJoeysSuperFsBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, CubsAndJoeysSuperFsBonusStartModel, CubsAndJoeysSuperFsBonusClickModel>
    {
        private readonly BonusGameData _bonusGameData;

        public CubsAndJoeysSuperFsBonusDataBuilder(BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
        }

        public CubsAndJoeysSuperFsBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // Only the first reward of the first combination is read, and First throws if either
            // list is empty.
            var rawRewardResult = response.combinations.First().rewards.First();

            // The reward info is turned back into JSON and parsed against an anonymous template.
            // Keys missing from the JSON come back as zero.
            var rewardResult = JsonConvert.DeserializeAnonymousType(rawRewardResult.info.ToString(), new
            {
                fsmode = 0,
                amount = 0,
                totalBetValue = 0d
            });

            return new CubsAndJoeysSuperFsBonusStartModel(MiniGameStartState.Preview, rewardResult.fsmode, rewardResult.amount, rewardResult.totalBetValue);
        }

        public CubsAndJoeysSuperFsBonusClickModel BuildClickDto(BonusGameApiPlayDto response, CubsAndJoeysSuperFsBonusStartModel startDto)
        {
            var rewardResult = new BonusFreeSpinsRewardDataDto(
                _bonusGameData, 
                startDto.FreeSpinsCount, 
                startDto.FsMode, 
                null,
                0,
                startDto.TotalBetValue / CubsAndJoeysSuperFsBonusConstants.LinesCount,
                BonusFreeSpinsRewardDataTypes.ReplaceFreeSpins, 
                0, 
                null, 
                startDto.TotalBetValue,
                1);
            return new CubsAndJoeysSuperFsBonusClickModel(MiniGameClickState.Restore, rewardResult);
        }
    }
}
