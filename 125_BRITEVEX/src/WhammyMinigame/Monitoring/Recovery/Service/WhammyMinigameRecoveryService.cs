/*
 * Asks the bonus game API for Whammy game infos and converts the reply into an available-games
 * model. The call is wrapped by two execution strategies that return null on an
 * ApiResponseException or on a recoverable exception. A null dto becomes an empty model, so those
 * failures look to callers like no games.
 */
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Service.V1;
using SF.Common.Utils;
using BRITEVEX.WhammyMinigame.Monitoring.Recovery.Model;
using Core.Utils;

namespace BRITEVEX.WhammyMinigame.Monitoring.Recovery.Service
{
    public class WhammyMinigameRecoveryService : IWhammyMinigameRecoveryService
    {
        private readonly IBonusGameServiceInfoApi _bonusGameServiceApi;

        private readonly IExecutionStrategies _executionStrategies;

        public WhammyMinigameRecoveryService(IBonusGameServiceInfoApi bonusGameServiceApi, IExecutionStrategies executionStrategies)
        {
            _bonusGameServiceApi = bonusGameServiceApi;
            _executionStrategies = executionStrategies;
        }

        public async Task<WhammyMinigameAvailableGamesModel> GetAvailableGames()
        {
            var dto = await Exec.AsyncBlock(() => _bonusGameServiceApi.GetBonusGameInfos("Whammy", false))
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, BonusGameApiDescriptionDto>(func, null, null))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();

            return new WhammyMinigameAvailableGamesModel(dto);
        }
    }
}
