/*
 * Requests a migration token from the source migration service for a logged-in session. The
 * session's user id and session id go in the query string of a GET to public/token. The JSON
 * response is read as GetMigrationTokenResponse.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Migration.Migration.Dto;

namespace BRITEVEX.Migration.Migration.Api
{
    [UsedImplicitly]
    public class SourceMigrationApi : ISourceMigrationApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicatorBuilder _communicatorBuilder;

        public SourceMigrationApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder)
        {
            _requestConveyor = requestConveyor;
            _communicatorBuilder = communicatorBuilder;
        }

        public async Task<GetMigrationTokenResponse> GetMigrationToken(LoginSession session)
        {
            // The session is dereferenced directly, so a null session throws
            // NullReferenceException here.
            var query = new Dictionary<string, string>
            {
                {"user_id", session.UserId},
                {"session_id", session.SessionId}
            };

            // The communicator is built again on every call; because the ids travel in the query,
            // the request body is an empty UniformRequest.
            var rpcAddress = new RpcAddress(_communicatorBuilder.Build("migration:source_migration_service"), "public/token", RequestPlacement.Query, HttpMethod.GET, query);

            return await _requestConveyor.MakeRequest<GetMigrationTokenResponse>(rpcAddress, () => new UniformRequest(), new RequestExecutionParams(), JsonConvert.SerializeObject, "application/json");
        }
    }
}
