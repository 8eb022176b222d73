/*
 * Sends the reward-collect request for a clan group through the collect API inside an execution
 * block that uses the recoverable-exception strategy. It reduces the response to true only when a
 * response exists, is marked successful and has error code 0. Every failure case is logged and
 * returns false, so callers see only one flag.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.ClansTournaments.WinPopupShared.Api;
using XLog;

#nullable enable

namespace BRITEVEX.ClansTournaments.WinPopupShared.Service
{
    public class ClansTournamentsWinCollectService : IClansTournamentsWinCollectService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansTournamentsWinCollectService");

        private readonly IClansTournamentsWinCollectApi _collectApi;
        private readonly IExecutionStrategies _executionStrategies;

        public ClansTournamentsWinCollectService(
            IClansTournamentsWinCollectApi collectApi,
            IExecutionStrategies executionStrategies)
        {
            _collectApi = collectApi;
            _executionStrategies = executionStrategies;
        }

        public async Task<bool> CollectRewards(string clanGroupId)
        {
            var result = await Exec.AsyncBlock(() => _collectApi.CollectRewards(clanGroupId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();

            // A null response is treated as a failed collect rather than passed on to the caller.
            if (result == null)
            {
                Log.Error("CollectRewards response is null");
                return false;
            }

            // Both conditions must hold for success. For example, IsSuccessful true with ErrorCode
            // 5 still returns false and logs both values.
            if (!result.IsSuccessful || result.ErrorCode != 0)
            {
                Log.Error($"CollectRewards response error, response.ErrorCode = {result.ErrorCode}, response.IsSuccessful = {result.IsSuccessful}");
                return false;
            }

            return true;
        }
    }
}
