/*
 * Fetches the current Level Rush challenge and turns it into a model. RequestLevelRushModel runs
 * the API call under an execution strategy that yields null on recoverable exceptions. Successful
 * data goes to LevelRushModelBuilder. A null response, or any error code whether known or not, is
 * logged and gives LevelRushModel.Empty, so callers only ever need to compare the result against
 * Empty.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Core.Utils;
using BRITEVEX.LevelRush.API.Model;
using BRITEVEX.LevelRush.Service.Dto;
using BRITEVEX.LevelRush.Service.Model;
using SF.Common.Utils;
using XLog;

namespace BRITEVEX.LevelRush.Service
{
    public class LevelRushService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("LevelRushService");
        private readonly LevelRushApi _levelRushApi;
        private readonly LevelRushModelBuilder _modelBuilder;
        private readonly IExecutionStrategies _executionStrategies;

        public LevelRushService(LevelRushApi levelRushApi, LevelRushModelBuilder modelBuilder, IExecutionStrategies executionStrategies)
        {
            _levelRushApi = levelRushApi;
            _modelBuilder = modelBuilder;
            _executionStrategies = executionStrategies;
        }

        public async Task<LevelRushModel> RequestLevelRushModel()
        {
            // Null is passed as the fallback, so a recoverable failure shows up as a null response
            // below instead of an exception.
            var response = await Exec.AsyncBlock(() => _levelRushApi.GetLevelRushConfig())
                                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                                .Build();

            if (response == null)
            {
                Log.Error("Failed to get Level Rush params, response == null.");
                return LevelRushModel.Empty;
            }
            
            if (response.IsSuccessful)
            {
                Log.Info("Get Level Rush params.");
                // The builder can still return Empty if the data fails its validation.
                return _modelBuilder.BuildLevelRushModel(response.Data);
            }
            // The three known codes differ only in the message logged; the caller gets Empty in
            // each case.
            if (response.ErrorCode == LevelRushErrorCodes.FeatureDisabled)
            {
                Log.Error("Failed to get Level Rush params, feature is disabled.");
                return LevelRushModel.Empty;
            }

            if (response.ErrorCode == LevelRushErrorCodes.NoActiveChallenge)
            {
                Log.Error("Failed to get Level Rush params, no active challenge now.");
                return LevelRushModel.Empty;
            }

            if (response.ErrorCode == LevelRushErrorCodes.ChallengeFailed)
            {
                Log.Error("Failed to get Level Rush params, challenge failed.");
                return LevelRushModel.Empty;
            }

            // Any other code, such as one outside AllowedCodes, is logged with its number.
            Log.Error($"Failed to get Level Rush params, Error Code: {response.ErrorCode}.");

            return LevelRushModel.Empty;
        }
    }
}
