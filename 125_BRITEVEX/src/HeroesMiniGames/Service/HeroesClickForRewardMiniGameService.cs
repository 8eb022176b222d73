/*
 * Fetches click-for-reward mini-game data from the mini-game service API and turns it into view
 * models. Each of the two requests runs its API call inside an execution block that two exception
 * strategies wrap. It checks the result for null and, if a DTO is present, hands it to the
 * matching builder: the preview builder for the start request and the reward builder for the
 * action request. A null result maps to the model type's Empty instance, so callers get a model
 * object rather than null.
 */
using System;
using BRITEVEX.MiniGameService.API;
using BRITEVEX.MiniGameService.API.Model.Dto;
using SF.Common.Utils;
using BRITEVEX.HeroesMiniGames.Model;
using BRITEVEX.HeroesMiniGames.Model.Builder;
using System.Threading.Tasks;
using Core.Utils;

namespace BRITEVEX.HeroesMiniGames.Service
{
    public class HeroesClickForRewardMiniGameService : IHeroesClickForRewardMiniGameService
    {
        private readonly IMiniGameServiceApi _miniGameServiceApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly HeroesClickForRewardMiniGamePreviewModelBuilder _heroesClickForRewardMiniGameInfosModelBuilder;
        private readonly HeroesClickForRewardMiniGameRewardModelBuilder _heroesClickForRewardMiniGameRewardModelBuilder;

        public HeroesClickForRewardMiniGameService(
            IMiniGameServiceApi miniGameServiceApi, 
            IExecutionStrategies executionStrategies, 
            HeroesClickForRewardMiniGamePreviewModelBuilder heroesClickForRewardMiniGameInfosModelBuilder,
            HeroesClickForRewardMiniGameRewardModelBuilder heroesClickForRewardMiniGameRewardModelBuilder)
        {
            _miniGameServiceApi = miniGameServiceApi;
            _executionStrategies = executionStrategies;
            _heroesClickForRewardMiniGameInfosModelBuilder = heroesClickForRewardMiniGameInfosModelBuilder;
            _heroesClickForRewardMiniGameRewardModelBuilder = heroesClickForRewardMiniGameRewardModelBuilder;
        }

        public async Task<HeroesClickForRewardMiniGamePreviewModel> StartClickForRewardMiniGameRequest(string gameType, string guid)
        {
            // Only ApiResponseException and exceptions the strategies treat as recoverable are
            // wrapped here, and no fallback value is passed. The null check below covers the case
            // where the wrapped call produces no DTO, so the builder is never handed null.
            var dto = await Exec.AsyncBlock(() => _miniGameServiceApi.GetGamePreview(gameType, guid))
                .With(func => _executionStrategies.ReturnOnException<ApiCommunication.Exceptions.ApiResponseException, MiniGameServiceApiPreviewDto>(func))
                .With(func => _executionStrategies.ReturnOnRecoverableException<MiniGameServiceApiPreviewDto>(func))
                .Build();

            if (dto == null)
                return HeroesClickForRewardMiniGamePreviewModel.Empty;

            var model = _heroesClickForRewardMiniGameInfosModelBuilder.Build(dto);
            return model;
        }

        /// <summary>
        /// Sends the chosen wedge id to the service as a manual play and builds the reward model
        /// from the response. It uses the same guarded call and Empty fallback as the start
        /// request.
        /// </summary>
        public async Task<HeroesClickForRewardMiniGameRewardModel> ClickForRewardMiniGameActionRequest(string gameType, string guid, int wedgeId)
        {
            var dto = await Exec.AsyncBlock(() => _miniGameServiceApi.PlayManualGame(gameType, guid, wedgeId))
                .With(func => _executionStrategies.ReturnOnException<ApiCommunication.Exceptions.ApiResponseException, MiniGameServiceApiPlayDto>(func))
                .With(func => _executionStrategies.ReturnOnRecoverableException<MiniGameServiceApiPlayDto>(func))
                .Build();

            if (dto == null)
                return HeroesClickForRewardMiniGameRewardModel.Empty;

            var model = _heroesClickForRewardMiniGameRewardModelBuilder.Build(dto);
            return model;
        }

    }
}
