/*
 * Calls the target migration service. Migrate posts a migration token to public/migrate, and
 * GetMigrationStatus reads public/migrate/status with a GET. Both calls share one communicator
 * built in the constructor and go through the request conveyor with JSON serialisation.
 */
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;
using Core.Http;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Migration.Migration.Dto;
using System.Threading.Tasks;
namespace BRITEVEX.Migration.Migration.Api
{
    [UsedImplicitly]
    public class TargetMigrationApi : ITargetMigrationApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicator _serverCommunicator;

        public TargetMigrationApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder)
        {
            _requestConveyor = requestConveyor;
            // Built once here, unlike in the source API, so both calls reuse the same
            // communicator.
            _serverCommunicator = communicatorBuilder.Build("migration:migration_service");
        }

        public Task<MigrationResultResponse> Migrate(string token)
        {
            // The token is sent as a request field with Args placement, whereas the status call
            // uses Query placement with no fields.
            var rpcAddress = new RpcAddress(_serverCommunicator, "public/migrate", RequestPlacement.Args, HttpMethod.POST);

            return _requestConveyor.MakeRequest<MigrationResultResponse>(rpcAddress,
                () => new UniformRequest().WithField("token", token), new RequestExecutionParams(),
                JsonConvert.SerializeObject, "application/json");
        }

        public Task<GetMigrationStatusResponse> GetMigrationStatus()
        {
            // The call takes no parameters, so the request is an empty UniformRequest.
            var rpcAddress = new RpcAddress(_serverCommunicator, "public/migrate/status", RequestPlacement.Query,
                HttpMethod.GET);

            return _requestConveyor.MakeRequest<GetMigrationStatusResponse>(rpcAddress,
                () => new UniformRequest(), new RequestExecutionParams(),
                JsonConvert.SerializeObject, "application/json");
        }
    }
}
