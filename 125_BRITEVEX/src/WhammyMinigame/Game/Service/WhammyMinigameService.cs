/*
 * Runs the two bonus-game API calls, preview and play, through shared exception strategies, then
 * hands the DTO to the data builder. If a strategy yields a null DTO instead of throwing, the
 * builder turns it into an empty model, so callers check IsEmpty rather than catching.
 */
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.WhammyMinigame.Game.Service.Builder;
using BRITEVEX.WhammyMinigame.Game.Service.Model;

namespace BRITEVEX.WhammyMinigame.Game.Service
{
    public class WhammyMinigameService : IWhammyMinigameService
    {
        private readonly IBonusGameServiceV1Api _bonusGameServiceApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IWhammyMinigameDataBuilder _dataBuilder;

        public WhammyMinigameService(IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies, IWhammyMinigameDataBuilder dataBuilder)
        {
            _bonusGameServiceApi = bonusGameServiceApi;
            _executionStrategies = executionStrategies;
            _dataBuilder = dataBuilder;
        }
        
        public async Task<WhammyMinigameItemsModel> GetGamePreview(string gameId)
        {
            // The API call is wrapped first in the ApiResponseException strategy, then in the
            // recoverable-exception strategy, and Build gives the awaitable that is awaited here.
            BonusGameApiPreviewDto dtoPreviews = await Exec.AsyncBlock(() => _bonusGameServiceApi.GetGamePreview(gameId, false))
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, BonusGameApiPreviewDto>(func))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();
            return _dataBuilder.BuildItemsModel(dtoPreviews);
        }
        
        public async Task<WhammyMinigamePlayModel> PlayGame(string gameId, int pickedItemId)
        {
            // The server gets the picked item id, and the winning item is read back from the
            // selected items in its reply.
            BonusGameApiPlayDto dtoPlay = await Exec.AsyncBlock(() => _bonusGameServiceApi.PlayBonusGame(gameId, pickedItemId, false))
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, BonusGameApiPlayDto>(func))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();
            return _dataBuilder.BuildPlayModel(dtoPlay);
        }
    }
}
