/*
 * Calls the server's album recompletion endpoints to fetch a preview or to perform the restart,
 * and turns each outcome into a DTO or one of two exceptions. Both public methods build a request
 * through the conveyor, carrying user and session ids from the game session, and run it under a
 * chain of execution strategies. They then check two outcomes in a fixed order. A server error
 * whose code is in RecompletionOperationErrorCodes is captured and rethrown as
 * AlbumRecompletionOperationException. Otherwise a null DTO is logged and reported as
 * AlbumRecompletionResponseException.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core.Http;
using Core.Utils;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Utils;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Service.Dto;
using BRITEVEX.Contracts.Session;
using XLog;

namespace BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Service
{
    internal class AlbumRecompletionService : IAlbumRecompletionService
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(typeof(AlbumRecompletionService).ToString());

        /// <summary>
        /// Server error codes that mark a recompletion as refused. They are grouped below and
        /// matched against ApiResponseException.ErrorCode.
        /// </summary>
        private const long RecompletionDisabledErrorCode = -101;
        private const long ActiveAlbumNotFoundErrorCode = -102;
        private const long CompletedAlbumNotFoundErrorCode = -103;

        /// <summary>
        /// Any ApiResponseException whose ErrorCode appears here is recorded by the
        /// ExecuteOnException handler. For example, -102 is recorded, while -100 is not and is left
        /// to the following strategies.
        /// </summary>
        private static readonly long[] RecompletionOperationErrorCodes = [
            RecompletionDisabledErrorCode,
            ActiveAlbumNotFoundErrorCode,
            CompletedAlbumNotFoundErrorCode
        ];

        private static readonly RpcAddress GetPreviewRpc = new (ServerCommunicator.AlbumRecompletion, "preview", RequestPlacement.ServerConfig, HttpMethod.xpost);
        /// <summary>
        /// No HTTP method is passed here, unlike the preview address, so the RpcAddress
        /// constructor's own default applies.
        /// </summary>
        private static readonly RpcAddress RecompleteAlbumRpc = new (ServerCommunicator.AlbumRecompletion, "restart", RequestPlacement.ServerConfig);

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IExecutionStrategies _executionStrategies;

        public AlbumRecompletionService(IGameSession gameSession, IRequestConveyor requestConveyor, IExecutionStrategies executionStrategies)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _executionStrategies = executionStrategies;
        }

        public async Task<RecompletionPreviewDto> GetRecompletionPreview()
        {
            var request = _requestConveyor.MakeRequest<RecompletionPreviewDto>(
                GetPreviewRpc,
                CommonRequestConfig,
                new RequestExecutionParams(true));

            // Set inside the exception handler's closure and read only after the awaited block
            // finishes. This is how a listed server error gets out of the strategy chain.
            ApiResponseException apiException = null;

            var result = await Exec.AsyncBlock(() => request)
                .With(func => _executionStrategies.ExecuteOnException<ApiResponseException, RecompletionPreviewDto>(
                    func,
                    ex =>
                    {
                        apiException = ex;
                        return TaskUtils.CompletedTask;
                    },
                    ex => RecompletionOperationErrorCodes.Contains(ex.ErrorCode)))
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, RecompletionPreviewDto>(func))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();

            // Checked first, so a listed server error is reported as an operation exception even
            // when the result is also null.
            if (apiException is not null)
            {
                throw new AlbumRecompletionOperationException();
            }

            // Reached when no DTO came back and no listed error was recorded.
            if (result is null)
            {
                Logger.Error("Preview for album recompletion is empty!!!");
                throw new AlbumRecompletionResponseException();
            }

            return result;
        }

        public async Task<RecompletionRewardsDto> RecompleteAlbum()
        {
            var request = _requestConveyor.MakeRequest<RecompletionRewardsDto>(
                RecompleteAlbumRpc,
                CommonRequestConfig,
                new RequestExecutionParams(true));

            ApiResponseException apiException = null;

            var result = await Exec.AsyncBlock(() => request)
                .With(func => _executionStrategies.ExecuteOnException<ApiResponseException, RecompletionRewardsDto>(
                    func,
                    ex =>
                    {
                        apiException = ex;
                        return TaskUtils.CompletedTask;
                    },
                    ex => RecompletionOperationErrorCodes.Contains(ex.ErrorCode)))
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, RecompletionRewardsDto>(func))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();

            // A refusal with -101, -102 or -103 ends here rather than in the null check below.
            if (apiException is not null)
            {
                throw new AlbumRecompletionOperationException();
            }

            if (result is null)
            {
                Logger.Error("Rewards for album recompletion are empty!!!");
                throw new AlbumRecompletionResponseException();
            }

            return result;
        }

        /// <summary>
        /// Expression-bodied property that returns a new lambda on each access. The lambda reads
        /// UserId and SessionId when the conveyor invokes it, so the request carries the session
        /// values current at that moment.
        /// </summary>
        private Func<object> CommonRequestConfig =>
            () => new UniformRequest()
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .Fields;
    }
}
