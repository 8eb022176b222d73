/*
 * Wraps the collections server endpoints as three asynchronous calls. Each call builds an
 * RpcAddress and a request-body factory, hands both to the injected IRequestConveyor, and returns
 * the conveyor's task as is. The two state queries POST form-urlencoded bodies that carry the user
 * and session ids from IGameSession. The item action PUTs a JSON body serialized with Newtonsoft.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Collections.Api.Dto;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Collections.Api.Api
{
    public class CollectionApi : ICollectionApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public CollectionApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public Task<CollectionsSetDto> GetCollectionsState(string collectionSetName)
        {
            // The set name is placed in the path, so each set gets its own endpoint, and the body
            // holds only the user and session ids.
            var postAddress = new RpcAddress(ServerCommunicator.Collections, $"client/state/{collectionSetName}", RequestPlacement.QueryString, HttpMethod.Post);
            // Because this is a factory, the ids are read from the session when the conveyor
            // invokes it, not when this method is called.
            Func<object> param = () => new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId);
            return _requestConveyor.MakeRequest<CollectionsSetDto>(postAddress, param, new RequestExecutionParams(false), contentType: "application/x-www-form-urlencoded");
        }

        public Task<CollectionsSetDto[]> GetSegmentedCollectionsStates(string[] collectionSetsNames)
        {
            var postAddress = new RpcAddress(ServerCommunicator.Collections, "client/state", RequestPlacement.QueryString, HttpMethod.Post);
            // Unlike the single-set query, this one uses the underscore key form for the user id,
            // and all set names travel together as one body field.
            Func<object> param = () => new UniformRequest()
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithField("collectionSetNames", collectionSetsNames);

            return _requestConveyor.MakeRequest<CollectionsSetDto[]>(postAddress, param, new RequestExecutionParams(false), contentType: "application/x-www-form-urlencoded");
        }

        public Task<CollectionsSetDto[]> ApplyCollectionItemAction(string collectionSetName, int itemId, string actionType, string rewardGuid)
        {
            var postAddress = new RpcAddress(ServerCommunicator.Collections, $"client/{collectionSetName}", RequestPlacement.AutoDetect, HttpMethod.Put);

            // The body is a typed object rather than a UniformRequest and carries no user or
            // session ids.
            Func<object> param =
                () => new CollectionItemActionRequestParams
                {
                    actionType = actionType,
                    collectionId = itemId,
                    guid = rewardGuid
                };

            // This call passes true to RequestExecutionParams where both state queries pass false,
            // and it supplies JsonConvert.SerializeObject to build the application/json body.
            return _requestConveyor.MakeRequest<CollectionsSetDto[]>(postAddress, param, new RequestExecutionParams(true),
                JsonConvert.SerializeObject, "application/json");
        }

    }

    /// <summary>
    /// Newtonsoft writes public field names as the JSON keys, so these lowercase names are the keys
    /// sent, and the caller's itemId goes out as collectionId.
    /// </summary>
    public class CollectionItemActionRequestParams
    {
        public string actionType;

        public int collectionId;

        public string guid;
    }
}
