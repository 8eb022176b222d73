/*
 * Calls the collectibles storage server through four album-scoped endpoints, each built from a
 * path template; for example, album 7 gives "convert/preview/7". Every request carries the user id
 * and session id from CommonRequestConfig and is made through the request conveyor. Preview,
 * perform and availability wrap the request in execution strategies that turn handled exceptions
 * into null. These three then log a null result and throw ConversionDuplicatesResponseException,
 * so callers see a single exception type for those failures. Decline uses MakeRequestSafe and
 * returns Unit without looking at the response.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core.Http;
using Core.Utils;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Utils;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Service.Dto;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using XLog;

#nullable enable
namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Service
{
    internal class ConversionDuplicatesService : IConversionDuplicatesService
    {
        private const string GetPreviewPath = "convert/preview/{0}";
        private const string PerformConversionPath = "convert/perform/{0}";
        /// <summary>
        /// The availability call uses this path.
        /// </summary>
        private const string ConversionTimeoutPath = "convert/check/{0}";
        private const string DeclineConversionPath = "convert/reject/{0}";
        private static readonly Logger Logger = LogManager.Default.GetLogger(typeof(ConversionDuplicatesService).ToString());

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IServerCommunicator _communicator;

        public ConversionDuplicatesService(IGameSession gameSession, IRequestConveyor requestConveyor, IExecutionStrategies executionStrategies, IServerCommunicatorBuilder serverCommunicatorBuilder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _executionStrategies = executionStrategies;
            // The communicator is built once per service instance, from a stage config key, for
            // the collectibles storage type.
            _communicator = serverCommunicatorBuilder.Build("stage_data:collectibles_storage_service_path", ServerCommunicatorType.CollectiblesStorage);
        }

        public async Task<ConversionPreviewDto> GetConversionPreview(int albumId)
        {
            // Preview and availability are sent as GET with the parameters in the body, while
            // perform and decline use the RpcAddress defaults.
            var rpcAddress = new RpcAddress(_communicator, string.Format(GetPreviewPath, albumId), RequestPlacement.Body, HttpMethod.Get);

            var request = _requestConveyor.MakeRequest<ConversionPreviewDto>(rpcAddress, CommonRequestConfig,
                new RequestExecutionParams(true));

            // Only preview maps ApiResponseException to null explicitly; the other calls rely only
            // on the recoverable-exception strategy.
            var response = await Exec.AsyncBlock(() => request)
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, ConversionPreviewDto?>(func, null))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();

            // A null result comes either from a handled exception or from an empty response, and
            // both are logged and thrown as the same exception type.
            if (response == null)
            {
                Logger.Error("Failed to receive conversion duplicates preview!");
                throw new ConversionDuplicatesResponseException();
            }

            return response;
        }

        public async Task<ConversionRewardsDto> PerformConversion(int albumId)
        {
            var rpcAddress = new RpcAddress(_communicator, string.Format(PerformConversionPath, albumId));

            var request = _requestConveyor.MakeRequest<ConversionRewardsDto>(rpcAddress, CommonRequestConfig, new RequestExecutionParams(true));

            var response = await Exec.AsyncBlock(() => request)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();

            if (response == null)
            {
                Logger.Error("Failed to receive rewards for duplicates conversion!");
                throw new ConversionDuplicatesResponseException();
            }

            return response;
        }

        public async Task<Unit> DeclineConversion(int albumId)
        {
            // No data is expected back, and whatever MakeRequestSafe returns is discarded, so this
            // method always resolves to Unit.Nothing once the await completes.
            var rpcAddress = new RpcAddress(_communicator, string.Format(DeclineConversionPath, albumId)).WithExpectNullData();

            await _requestConveyor.MakeRequestSafe<object>(rpcAddress, CommonRequestConfig, new RequestExecutionParams(true));

            return Unit.Nothing;
        }

        public async Task<ConversionAvailabilityDto> GetConversionAvailabilityInfo(int albumId)
        {
            var rpcAddress = new RpcAddress(_communicator, string.Format(ConversionTimeoutPath, albumId), RequestPlacement.Body, HttpMethod.Get);

            var request = _requestConveyor.MakeRequest<ConversionAvailabilityDto>(rpcAddress,
                CommonRequestConfig, new RequestExecutionParams(true));

            var response = await Exec.AsyncBlock(() => request)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null!))
                .Build();

            if (response == null!)
            {
                Logger.Error("Failed to receive availability info for conversion!");
                throw new ConversionDuplicatesResponseException();
            }

            return response;
        }

        /// <summary>
        /// Each access returns a new delegate, and each call of that delegate reads the current
        /// UserId and SessionId, so the request fields follow the session as it is at request time.
        /// </summary>
        private Func<object> CommonRequestConfig =>
            () => new UniformRequest().WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId).Fields;
    }
}
