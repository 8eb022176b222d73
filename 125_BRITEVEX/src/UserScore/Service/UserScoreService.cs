/*
 * Loads the user's coin balance from the API and, on request, writes it into the shared IBalance.
 * Both public paths go through GetUserBalanceWithPossibleEmptyData, which wraps the API call in an
 * execution strategy that sends AppException failures to SendUserScoreLogs and yields null.
 * UpdateScores then calls SetRealBalance, which raises Changed. FetchActualBalance only returns
 * the coins and leaves the balance alone.
 */
using System;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using SF.Common.Logging;
using SF.Common.Utils;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.UserScore.Api;
using BRITEVEX.UserScore.Api.Dto;
using XLog;

namespace BRITEVEX.UserScore.Service
{
    public class UserScoreService: IUserScoreService, IBalanceProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("UserScoreService");
        
        private readonly IBalance _balance;
        private readonly IUserScoreApi _api;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ISlotomaniaAnalytics _analytics;

        public UserScoreService(IBalance balance, IUserScoreApi api, IExecutionStrategies executionStrategies, ISlotomaniaAnalytics analytics)
        {
            _balance = balance;
            _api = api;
            _executionStrategies = executionStrategies;
            _analytics = analytics;
        }
        
        public async Task<double?> FetchActualBalance()
        {
            // Catches any exception, not only AppException, so callers get null for every failure
            // as well as for an empty result.
            try
            {
                var balance = await GetUserBalanceWithPossibleEmptyData().ConfigureAwait(false);
                return balance?.coins;
            }
            catch
            {
                return null;
            }
        }

        public IBalance Balance => _balance;

        public async Task UpdateScores()
        {
            var user = await GetUserBalanceWithPossibleEmptyData().ConfigureAwait(false);

            // Null means the request failed; the balance then keeps its previous value and no
            // Changed event is raised.
            if (user != null)
            {
                _balance.SetRealBalance(user.coins);
            }
        }

        private Task<UserBalanceInfoDto> GetUserBalanceWithPossibleEmptyData()
        {
            // Exec builds the wrapped call; the final null is the value returned when an
            // AppException is caught.
            return Exec
                .AsyncBlock(GetUserBalance)
                .With(func => _executionStrategies.ReturnOnException<AppException, UserBalanceInfoDto>(func, SendUserScoreLogs, null))
                .Build();
        }

        private Task<UserBalanceInfoDto> GetUserBalance()
        {
            return _api.GetUserBalance();
        }

        private void SendUserScoreLogs(AppException exception)
        {
            // The failure is logged locally and also sent as an analytics event carrying the
            // message and stack trace.
            string error = $"Failed to get balance from user score service with exception: {exception.Message}";
            Log.Error(LogCategory.Feature | LogCategory.Api, error);
            _analytics.LogEvent(ES.UserScoreServiceRequestErrorEvent(exception.Message, exception.StackTrace));
        }
    }
}
