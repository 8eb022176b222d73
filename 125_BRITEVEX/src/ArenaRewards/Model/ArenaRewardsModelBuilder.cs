/*
 * Turns arena reward server responses into models and picks a collect status from the reward
 * status codes and the error code recorded by the service. A collect response is first narrowed to
 * the rewards whose sku ids the filter executor allows. Each remaining reward is then mapped to a
 * model with sku data and, for one sku id, a game id parsed from its result. A missing or empty
 * response yields a model that carries only a status. Active reward responses are mapped to pairs
 * of reward id and bundle id.
 */
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SF.Common.Utils;
using BRITEVEX.ArenaRewards.API;
using BRITEVEX.ArenaRewards.API.Model;
using BRITEVEX.ArenaRewards.API.Model.Enums;
using BRITEVEX.ArenaRewards.Api;
using BRITEVEX.ArenaRewards.Model.Dto;
using BRITEVEX.Contracts.Rewards;
using BRITEVEX.SkuHandler.API.Builder;

namespace BRITEVEX.ArenaRewards.Model
{
    public class ArenaRewardsModelBuilder
    {
        private readonly ISkuDataBuilder _skuDataBuilder;
        private readonly IRewardFiltersExecutor _rewardFiltersExecutor;
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ArenaRewardsModelBuilder));

        public ArenaRewardsModelBuilder(ISkuDataBuilder skuDataBuilder,
            IRewardFiltersExecutor rewardFiltersExecutor)
        {
            _skuDataBuilder = skuDataBuilder;
            _rewardFiltersExecutor = rewardFiltersExecutor;
        }

        public async Task<ArenaRewardsListModel> Build(CollectArenaRewardResponseDto collectArenaRewardResponseDto, long errorCode)
        {
            // A null response, null rewardResults and an empty array all fail this test and fall
            // through to the "corrupted" branch.
            if (collectArenaRewardResponseDto?.rewardResults?.Length > 0)
            {
                var filteredRewards = await FilterRewards(collectArenaRewardResponseDto.rewardResults);
                if (filteredRewards.Length == 0)
                {
                    Log.Error("CollectArenaRewardResponse has no active rewards.");
                    return new ArenaRewardsListModel(GetStatus(errorCode), errorCode);
                }

                // The status is taken from the unfiltered rewardResults, so a reward removed by
                // the filter still counts toward it.
                return new ArenaRewardsListModel(
                    Build(filteredRewards),
                    GetStatus(collectArenaRewardResponseDto.rewardResults, errorCode), errorCode);
            }

            Log.Error("CollectArenaRewardResponse corrupted.");
            return new ArenaRewardsListModel(GetStatus(errorCode), errorCode);
        }

        /// <summary>
        /// Keeps the input order and any duplicates; a reward stays only if its sku id is among the
        /// allowed ids.
        /// </summary>
        private async Task<ArenaRewardDto[]> FilterRewards(ArenaRewardDto[] rewardResults)
        {
            var skuIds = rewardResults.Select(reward => reward.skuId);
            var allowedSkuIds = await _rewardFiltersExecutor.GetAllowedSkuIds(skuIds);

            return rewardResults
                .Where(reward => allowedSkuIds.Contains(reward.skuId))
                .ToArray();
        }

        private ArenaRewardModel[] Build(ArenaRewardDto[] rewards)
        {
            return rewards.Select(BuildRewardModel).ToArray();
        }

        private ArenaRewardModel BuildRewardModel(ArenaRewardDto dto)
        {
            var model = new ArenaRewardModel(dto.skuId, _skuDataBuilder.BuildSkuData(dto.skuId, dto.data), dto.statusCode);
            BuildAdditionalData(model, dto);
            return model;
        }

        /// <summary>
        /// Only sku id "200060" gets extra data; every other sku leaves the model as built.
        /// </summary>
        private void BuildAdditionalData(ArenaRewardModel model, ArenaRewardDto dto)
        {
            switch (dto.skuId)
            {
                case "200060":
                    BuildSagaJackpotResultModel(model, dto);
                    break;
            }
        }
        
        private void BuildSagaJackpotResultModel(ArenaRewardModel model, ArenaRewardDto dto)
        {
            // The text form of result must parse as JSON with a gameId field; a missing or empty
            // gameId leaves the model unchanged.
            var result = JsonConvert.DeserializeObject<ArenaRewardResultDto>(dto.result.ToString());
            if (!string.IsNullOrEmpty(result?.gameId))
            {
                model.SetAdditionalData(result.gameId);
            }
        }

        /// <summary>
        /// Used when there are no rewards to map: 1001 gives NoNewRewards, and every other code,
        /// including NoError, gives ServerError.
        /// </summary>
        protected ArenaRewardCollectStatus GetStatus(long errorCode)
        {
            return errorCode == (long)ArenaRewardsApi.ErrorTypes.AlreadyCollected
                ? ArenaRewardCollectStatus.NoNewRewards
                : ArenaRewardCollectStatus.ServerError;
        }
        
        /// <summary>
        /// Example: statuses [0, 5] give CancelRequested with error code 0, NoNewRewards with 1001
        /// and ServerError with -1; if every status is 0 the result is SuccessWithRequests,
        /// whatever the error code.
        /// </summary>
        private ArenaRewardCollectStatus GetStatus(ArenaRewardDto[] rewardResults, long errorCode)
        {
            if (rewardResults.Any(reward => reward.statusCode != 0))
            {
                if (errorCode == (long)ArenaRewardsApi.ErrorTypes.NoError)
                {
                    return ArenaRewardCollectStatus.CancelRequested;
                }

                return errorCode == (long)ArenaRewardsApi.ErrorTypes.AlreadyCollected
                    ? ArenaRewardCollectStatus.NoNewRewards
                    : ArenaRewardCollectStatus.ServerError;
            }

            return ArenaRewardCollectStatus.SuccessWithRequests;
        }

        public ActiveArenaRewardsModel[] Build(ActiveArenaRewardResponseDto[] responseDto)
        {
            // Null or empty input returns Array<ActiveArenaRewardsModel>.Empty, and null entries
            // inside the array are skipped.
            if (responseDto == null || responseDto.Length == 0)
            {
                return Core.Utils.Array<ActiveArenaRewardsModel>.Empty;
            }
            return responseDto.Where(dto => dto != null).Select(dto => new ActiveArenaRewardsModel(dto.rewardId, dto.bundleId)).ToArray();
        }
    }
}
