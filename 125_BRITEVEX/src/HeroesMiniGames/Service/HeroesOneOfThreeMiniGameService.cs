/*
 * Runs the one-of-three mini-game against the mini-game service and turns the package ids in its
 * responses into card reward summaries through the collectibles service. Each request is wrapped
 * so that an ApiResponseException or a recoverable exception yields null instead of throwing. A
 * null response gives an empty preview or the Empty reward. The rewards builder extracts package
 * ids and calls back into the private package lookups. Those lookups fall back to anonymous zeroed
 * rewards when package info is missing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using Linq.Extras;
using SF.Common.Utils;
using BRITEVEX.HeroesMiniGames.Model;
using BRITEVEX.HeroesMiniGames.Model.Builder;
using BRITEVEX.MiniGameService.API;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.SlotoCards.API.Model;
using Core.Utils;
using BRITEVEX.SlotoCards.API.Service;

namespace BRITEVEX.HeroesMiniGames.Service
{
    public class HeroesOneOfThreeMiniGameService : IHeroesOneOfThreeMiniGameService
    {
        private readonly IMiniGameServiceApi _miniGameServiceApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ICollectiblesService _collectiblesService;
        private readonly HeroesOneOfThreeMiniGameRewardModelBuilder _heroesOneOfThreeMiniGameRewardModelBuilder;
        private readonly HeroesOneOfThreeMiniGameRewardsBuilder _heroesOneOfThreeMiniGameRewardsBuilder;

        public HeroesOneOfThreeMiniGameService(IMiniGameServiceApi miniGameServiceApi,
                                               IExecutionStrategies executionStrategies,
                                               ICollectiblesService collectiblesService,
                                               HeroesOneOfThreeMiniGameRewardModelBuilder heroesOneOfThreeMiniGameRewardModelBuilder,
                                               HeroesOneOfThreeMiniGameRewardsBuilder heroesOneOfThreeMiniGameRewardsBuilder)
        {
            _miniGameServiceApi = miniGameServiceApi;
            _executionStrategies = executionStrategies;
            _collectiblesService = collectiblesService;
            _heroesOneOfThreeMiniGameRewardModelBuilder = heroesOneOfThreeMiniGameRewardModelBuilder;
            _heroesOneOfThreeMiniGameRewardsBuilder = heroesOneOfThreeMiniGameRewardsBuilder;
        }

        public async Task<HeroesOneOfThreeMiniGamePreviewModel> StartOneOfThreeMiniGameRequest(string gameType, string guid)
        {
            // Either failure strategy returns null, which the next check turns into an empty
            // preview rather than an exception.
            var response = await Exec
                                    .AsyncBlock(() => { return _miniGameServiceApi.GetGamePreview(gameType, guid); })
                                    .With(func => _executionStrategies.ReturnOnException<ApiResponseException, MiniGameServiceApiPreviewDto>(func, null, null))
                                    .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                                    .Build();


            if (response == null)
                return new HeroesOneOfThreeMiniGamePreviewModel();

            // The builder supplies wedge ids and package ids, and GetRewardsFromPackages turns
            // them into one reward per wedge.
            return await _heroesOneOfThreeMiniGameRewardsBuilder.Build(response, GetRewardsFromPackages);
        }

        public async Task<HeroesOneOfThreeMiniGameRewardModel> OneOfThreeMiniGameActionRequest(string gameType, string guid)
        {
            var response = await Exec
                                    .AsyncBlock(() => { return _miniGameServiceApi.PlayRandomGame(gameType, guid); })
                                    .With(func => _executionStrategies.ReturnOnException<ApiResponseException, MiniGameServiceApiPlayDto>(func, null, null))
                                    .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                                    .Build();

            // Empty is flagged IsEmpty, unlike the preview path's plain new model, so callers of
            // the two methods test different conditions.
            if (response == null)
                return HeroesOneOfThreeMiniGameRewardModel.Empty;

            // The play response's wedge id and its first reward's package id go to
            // GetRewardFromPackage.
            return await _heroesOneOfThreeMiniGameRewardsBuilder.Build(response, GetRewardFromPackage);
        }

        private async Task<HeroesOneOfThreeMiniGameRewardModel> GetRewardFromPackage(int wedge, string packageId)
        {
            // Only the first package info entry is used; a null or empty Info list yields an
            // anonymous reward for the wedge.
            var response = await _collectiblesService.GetPackagesInfo(new[] { packageId });
            if (response.Info.IsNullOrEmpty())
                return _heroesOneOfThreeMiniGameRewardModelBuilder.BuildAnon(wedge);

            return _heroesOneOfThreeMiniGameRewardModelBuilder.Build(wedge, response.Info[0]);
        }

        private async Task<HeroesOneOfThreeMiniGameRewardModel[]> GetRewardsFromPackages(int[] wedges, string[] packageIds)
        {
            AllPackagesInfoModel response = await _collectiblesService.GetPackagesInfo(packageIds);
            // Package info must match the wedges one for one by index. If the count differs, no
            // wedge is paired and every wedge gets an anonymous reward. Example: three wedges and
            // two infos give three anonymous rewards.
            if (response.Info.IsNullOrEmpty() || response.Info.Length != wedges.Length)
            {
                var rewardsAnon = new List<HeroesOneOfThreeMiniGameRewardModel>();
                for (var i = 0; i < wedges.Length; i++)
                {
                    var rewardAnon = _heroesOneOfThreeMiniGameRewardModelBuilder.BuildAnon(wedges[i]);
                    rewardsAnon.Add(rewardAnon);
                }
                return rewardsAnon.ToArray();
            }

            var rewards = new List<HeroesOneOfThreeMiniGameRewardModel>();
            // Entry i is paired with wedge i, so the result depends on Info following the order of
            // packageIds.
            for (var i = 0; i < response.Info.Length; i++)
            {
                rewards.Add(_heroesOneOfThreeMiniGameRewardModelBuilder.Build(wedges[i], response.Info[i]));
            }
            return rewards.ToArray();
        }
    }
}
