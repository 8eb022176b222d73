/*
 * Sends pachinko requests to the backend and turns each response into a model: dropping a ball,
 * starting a game, previewing a board and claiming a jackpot. Each method wraps its API call in an
 * async block with the recoverable-exception strategy, awaits it, then checks for null and
 * success. On success the matching builder converts the response data. On failure the method logs
 * and returns that model type's shared Empty instance rather than null.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using SF.Common.Utils;
using BRITEVEX.Pachinko.API;
using BRITEVEX.Pachinko.API.Dto;
using BRITEVEX.Pachinko.Service.Dto;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Builder;
using XLog;

namespace BRITEVEX.Pachinko.Service
{
    public class PachinkoService
    {
        /// <summary>
        /// Drops one ball on the given socket of the board. On success the model is built from the
        /// response data. A null response, a disabled feature, no active game, no balls left and
        /// any other error code each log their own message and return PachinkoDropBallModel.Empty.
        /// </summary>
        public async Task<PachinkoDropBallModel> GetDropBallConfig(int socketIndex, string boardId)
        {
            // The awaited result may be null, so it is checked below before use.
            var response = await Core.Utils.Exec.AsyncBlock<UniformResponse<PachinkoDropBallDto>>(() => _pachinkoApi.GetDropBallResponse(socketIndex, boardId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();

            if (response == null)
            {
                Log.Error("Failed to play Pachinko Game, response == null.");
                return PachinkoDropBallModel.Empty;
            }

            if (response.IsSuccessful)
            {
                return PachinkoDropBallModelBuilder.BuildDropBallModel(response.Data);
            }

            // The enum is cast to long to compare with the response's code. Each known code only
            // changes the log text; every failure path returns Empty.
            if (response.ErrorCode == (long) ErrorCode.FeatureIsDisabled)
            {
                Log.Error("Failed to drop ball, feature is disabled.");
                return PachinkoDropBallModel.Empty;
            }

            if (response.ErrorCode == (long) ErrorCode.TryingDropGameIsNotCreated)
            {
                Log.Error("Failed to drop ball, user doesn't have active game.");
                return PachinkoDropBallModel.Empty;
            }

            if (response.ErrorCode == (long) ErrorCode.TryingDropWithoutBalls)
            {
                Log.Error("Failed to drop ball, user doesn't have any balls to drop.");
                return PachinkoDropBallModel.Empty;
            }

            // An unrecognised code falls through to a generic message that prints the number.
            Log.Error($"Failed to drop ball, Error Code: {response.ErrorCode}.");
            return PachinkoDropBallModel.Empty;
        }

        /// <summary>
        /// Starts a game on the board. On success the start builder creates the model. A null
        /// response, a disabled feature, a user with no game to play and any other code each log
        /// and return PachinkoGameModel.Empty.
        /// </summary>
        public async Task<PachinkoGameModel> GetStartConfig(string boardId)
        {
            var response = await Core.Utils.Exec.AsyncBlock<UniformResponse<PachinkoStartDto>>(() => _pachinkoApi.GetStartResponse(boardId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();

            if (response == null)
            {
                Log.Error("Failed to start Pachinko Game, response == null.");
                return PachinkoGameModel.Empty;
            }

            if (response.IsSuccessful)
            {
                return PachinkoGameModelBuilder.BuildStartGameModel(response.Data);
            }

            if (response.ErrorCode == (long) ErrorCode.FeatureIsDisabled)
            {
                Log.Error("Failed to start Pachinko Game, feature is disabled.");
                return PachinkoGameModel.Empty;
            }

            if (response.ErrorCode == (long) ErrorCode.TryingStartUnholisticUser)
            {
                Log.Error("Failed to start Pachinko Game, user doesn't have game to play.");
                return PachinkoGameModel.Empty;
            }

            Log.Error($"Failed to start Pachinko Game, Error Code: {response.ErrorCode}.");
            return PachinkoGameModel.Empty;
        }

        /// <summary>
        /// Previews a board from the request data. Unlike drop and start, it does not tell error
        /// codes apart: a null or unsuccessful response logs one message and returns
        /// PachinkoGameModel.Empty.
        /// </summary>
        public async Task<PachinkoGameModel> GetPreviewConfig(PachinkoPreviewRequestDto requestData)
        {
            var response = await Core.Utils.Exec.AsyncBlock<UniformResponse<PachinkoPreviewDto>>(() => _pachinkoApi.GetPreviewResponse(requestData))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();

            // The null test must come first; && stops before IsSuccessful is read on a null
            // response.
            if (response != null && response.IsSuccessful)
            {
                return PachinkoGameModelBuilder.BuildPreviewGameModel(response.Data);
            }

            // The ?. operator avoids dereferencing a null response; in that case the interpolated
            // code prints as an empty string.
            Log.Error($"Failed to start Pachinko Game, Error Code: {response?.ErrorCode}.");
            return PachinkoGameModel.Empty;
        }

        /// <summary>
        /// Asks for the jackpot for a ball count and a board type. A null or unsuccessful response
        /// logs and returns PachinkoJackpotResultModel.Empty, whose arrays are all empty.
        /// </summary>
        public async Task<PachinkoJackpotResultModel> GetJackpot(int jackpotBalls, string gameModelBoardType)
        {
            var response = await Core.Utils.Exec.AsyncBlock<UniformResponse<PachinkoJackpotResultDto>>(() => _pachinkoApi.GetJackpot(jackpotBalls, gameModelBoardType))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();

            if (response != null && response.IsSuccessful)
            {
                return PachinkoGameModelBuilder.BuildJackpotModel(response.Data);
            }

            Log.Error($"Failed to start Pachinko Game, Error Code: {response?.ErrorCode}.");
            return PachinkoJackpotResultModel.Empty;
        }

        /// <summary>
        /// One static logger shared by all instances.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger("PachinkoService");
        private readonly PachinkoApi _pachinkoApi;
        private readonly IExecutionStrategies _executionStrategies;

        /// <summary>
        /// Takes the API client and the execution strategies; all four request methods use both.
        /// </summary>
        public PachinkoService(PachinkoApi pachinkoApi, IExecutionStrategies executionStrategies)
        {
            _pachinkoApi = pachinkoApi;
            _executionStrategies = executionStrategies;
        }
    }
}
