/*
 * Runs the arena reward collect and active lookups against the API, records any failure as an
 * error code, and hands the response to the model builder. The code lives in the _errorCode field.
 * Each call resets it to NoError, the exception handlers overwrite it, and Collect passes it to
 * the builder only after the request completes, so that order must hold.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.ArenaRewards.API;
using BRITEVEX.ArenaRewards.API.Model;
using BRITEVEX.ArenaRewards.Api;
using BRITEVEX.ArenaRewards.Model;
using BRITEVEX.ArenaRewards.Model.Dto;

namespace BRITEVEX.ArenaRewards.Service
{
    public class ArenaRewardsService : IArenaRewardsService
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ArenaRewardsService));
        private readonly IArenaRewardsApi _api;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ArenaRewardsModelBuilder _modelBuilder;
        /// <summary>
        /// Holds the server's code from an ApiResponseException, UnknownError (-1) for any other
        /// exception, or NoError (0).
        /// </summary>
        private long _errorCode;

        public ArenaRewardsService(IArenaRewardsApi api, IExecutionStrategies executionStrategies, ArenaRewardsModelBuilder modelBuilder)
        {
            _api = api;
            _executionStrategies = executionStrategies;
            _modelBuilder = modelBuilder;
        }

        public async Task<ArenaRewardsListModel> Collect(string rewardId)
        {
            Log.Info($"Collecting reward for id = {rewardId}");
            // Without this reset, a code left by an earlier failed call would reach the builder
            // and change the status of a successful collect.
            ResetErrorCode();
            // An ApiResponseException keeps the server's code, for example 1001 for an already
            // collected reward; any other exception records UnknownError. The builder also accepts
            // a null response.
            var collectArenaRewardResponseDto = await Exec.AsyncBlock(() => _api.Collect(rewardId))
                .With(func => _executionStrategies.ExecuteOnException<ApiResponseException, CollectArenaRewardResponseDto>(func, LogCollectArenaRewardsException))
                .With(func => _executionStrategies.ExecuteOnException<Exception, CollectArenaRewardResponseDto>(func, LogCollectArenaRewardsUnknownException))
                .Build();
            return await _modelBuilder.Build(collectArenaRewardResponseDto, _errorCode);
        }

        private void ResetErrorCode()
        {
            _errorCode = (long) ArenaRewardsApi.ErrorTypes.NoError;
        }

        private Task LogCollectArenaRewardsException(ApiResponseException apiException)
        {
            _errorCode = apiException.ErrorCode;
            Log.Warn($"Error happen while trying to Collect ArenaRewards: {apiException}");
            return TaskUtils.CompletedTask;
        }
        
        private Task LogCollectArenaRewardsUnknownException(Exception exception)
        {
            _errorCode = (long) ArenaRewardsApi.ErrorTypes.UnknownError;
            Log.Warn($"Error happen while trying to Collect ArenaRewards: {exception}");
            return TaskUtils.CompletedTask;
        }
        
        public async Task<ActiveArenaRewardsModel[]> GetActive(params string[] rewardIds)
        {
            // An empty id list returns the empty array without sending a request or resetting the
            // error code.
            if (rewardIds.Length == 0)
            {
                return Core.Utils.Array<ActiveArenaRewardsModel>.Empty;
            }
            
            ResetErrorCode();
            var responseDto = await Exec.AsyncBlock(() => _api.GetActive(rewardIds))
                .With(func => _executionStrategies.ExecuteOnException<Exception, ActiveArenaRewardResponseDto[]>(func, LogGetActiveArenaRewardsException))
                .Build();
            // The result depends only on the response, and the builder returns an empty array for
            // a null or empty one.
            return _modelBuilder.Build(responseDto);
        }
        
        private Task LogGetActiveArenaRewardsException(Exception exception)
        {
            _errorCode = (long) ArenaRewardsApi.ErrorTypes.UnknownError;
            Log.Warn($"Error happen while trying to Get Active ArenaRewards: {exception}");
            return TaskUtils.CompletedTask;
        }
    }
}
