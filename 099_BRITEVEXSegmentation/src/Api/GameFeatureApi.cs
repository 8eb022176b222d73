/*
 * Sends one POST request to the feature segmentation endpoint and returns the server's reply as a
 * GameFeaturesDto. The request body is built lazily by a delegate handed to the request conveyor,
 * which serializes it to JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Extensions;
using ApiCommunication.Network;
using Core.Http;
using Core.Logging;
using Core.Utils;
using Newtonsoft.Json;
using SF.Common.Analytics;
using SF.Common.Dal.Communicators;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Dto;

namespace BRITEVEX.Segmentation.Api
{
    public class GameFeatureApi : IGameFeatureApi
    {
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public GameFeatureApi(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public async Task<GameFeaturesDto> GetFeatures(IEnumerable<GameFeature> segmentsId, IEnumerable<string> featuresId)
        {
            var request = new RpcAddress(ServerCommunicator.FeatureSegmentation, "v2",
                    RequestPlacement.Header, HttpMethod.Post);

            // The body is built only when the conveyor invokes this delegate. At that moment the
            // id sequences are enumerated and the user and session ids are read, not when
            // GetFeatures is called. Segment enums are sent as integers.
            Func<object> data = () => new GameFeaturesRequestParams
            {
                segmentIds = segmentsId.Cast<int>().ToArray(),
                featureIds = featuresId.ToArray(),
                userId = _gameSession.UserId,
                sessionId = _gameSession.SessionId
            };

            return await _requestConveyor.MakeRequest<GameFeaturesDto>(request, data,
                    new RequestExecutionParams(true), JsonConvert.SerializeObject, "application/json")
                .ConfigureAwait(false);
        }
    }
}
