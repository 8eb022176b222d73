/*
 * Turns mystery bonus API responses into model objects for callers. Each method wraps its API call
 * in an execution block and passes the ReturnOnRecoverableException strategy an empty DTO or list
 * as the fallback value. It then replaces a null result with an empty one, so callers get a model
 * instead of null. Available bonuses become models that keep only their token. Play results copy
 * the bonus id, the win type and each option. Settings keep only the max win amount.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Utils;
using BRITEVEX.MysteryGift.API.Model;
using BRITEVEX.MysteryGift.API.Service;
using BRITEVEX.MysteryGift.API.Service.Dto;
using BRITEVEX.MysteryGift.Service.Api;
using static Core.Utils.Exec;

namespace BRITEVEX.MysteryGift.Service
{
    public class MysteryGiftBonusService : IMysteryGiftBonusService
    {
        private readonly IMysteryBonusApi _mysteryBonusApi;
        private readonly IExecutionStrategies _executionStrategies;

        public MysteryGiftBonusService(IMysteryBonusApi mysteryBonusApi, IExecutionStrategies executionStrategies)
        {
            _mysteryBonusApi = mysteryBonusApi;
            _executionStrategies = executionStrategies;
        }

        public async Task<List<MysteryGiftBonusModel>> GetAvailableBonuses()
        {
            // Passing the method group defers the API call until the built block runs it.
            var response = await AsyncBlock(_mysteryBonusApi.GetAvailableBonuses)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, new List<MysteryBonusDto>()))
                .Build();

            var result = new List<MysteryGiftBonusModel>();
            // A null response yields an empty list, which matches the fallback value.
            if (response == null) return result;
            response.Each(dto => result.Add(new MysteryGiftBonusModel(dto.token)));

            return result;
        }

        public async Task<PlayMysteryBonusResponseModel> PlayMysteryBonus(int chosenIndex)
        {
            var response = await AsyncBlock(() => _mysteryBonusApi.PlayMysteryBonus(chosenIndex))
                .With(func => _executionStrategies
                    .ReturnOnRecoverableException(func, new Service.Dto.PlayMysteryBonusResponseDto()))
                .Build();

            response = response ?? new Service.Dto.PlayMysteryBonusResponseDto();
            // Missing options become an empty array, so the returned model never holds null
            // options.
            var options = (response.options == null) ? new MysteryGiftBonusOptionModel[0] :
                response.options.Select(option => new MysteryGiftBonusOptionModel(option.baseAmount, option.index, option.joker, option.multiplier)).ToArray();

            return new PlayMysteryBonusResponseModel(response.bonusId, options, response.winType);
        }

        public async Task<MysteryGiftBonusSettingsModel> GetMysteryBonusSettings()
        {
            var settings = await AsyncBlock(_mysteryBonusApi.GetMysteryBonusSettings)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, new Service.Dto.MysteryGiftBonusSettingsDto()))
                .Build();

            // A defaulted DTO yields a maxWinAmount of 0.
            settings = settings ?? new Service.Dto.MysteryGiftBonusSettingsDto();
            return new MysteryGiftBonusSettingsModel(settings.maxWinAmount);
        }

    }
}
