/*
 * Saves the user's chosen language to the user profile service by POSTing a JSON body with a
 * single language field to the public/profile path. SaveUserLanguage wraps the server call in an
 * execution block and gives the recoverable-exception strategy SaveLanguageResult.Fail as its
 * fallback value. The communicator is built once in the constructor and reused for every request.
 */
namespace BRITEVEX.MultiLanguage.Api
{
    using System.Threading.Tasks;
    using ApiCommunication.API.Infra.Communicators;
    using ApiCommunication.API.Infra.Conveyor;
    using ApiCommunication.Network;
    using Core.Http;
    using Core.Utils;
    using Newtonsoft.Json;
    using SF.Common.Dal.Model.UniformRequest;
    using SF.Common.Utils;
    using BRITEVEX.Contracts.Api;
    using BRITEVEX.MultiLanguage.Model;

    public class UserProfileLanguageApi : ISaveLanguageApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IServerCommunicator _serverCommunicator;

        private const string LanguageFieldName = "language";
        public UserProfileLanguageApi(
            IRequestConveyor requestConveyor,
            IExecutionStrategies executionStrategies,
            IServerCommunicatorBuilder communicatorBuilder)
        {
            _requestConveyor = requestConveyor;
            _executionStrategies = executionStrategies;
            // Built from a configuration key once per instance; the bootstrapper shares one
            // instance per Authenticated lifetime scope.
            _serverCommunicator = communicatorBuilder.Build("stage_data:user_profile_service_path", ServerCommunicatorType.StageFilterCredentialsInDev);
        }

        public Task<SaveLanguageResult> SaveUserLanguage(string language)
        {
            return Exec
                .AsyncBlock(() => SaveUserLanguageOnServer(language))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, SaveLanguageResult.Fail))
                .Build();
        }

        private async Task<SaveLanguageResult> SaveUserLanguageOnServer(string language)
        {
            var request = new RpcAddress(_serverCommunicator, "public/profile", RequestPlacement.Body, HttpMethod.Post);
            // The body comes from a factory, is serialized with JsonConvert.SerializeObject and is
            // sent as application/json. The response is typed as object and never read, so Success
            // is returned whenever the call completes without throwing.
            await _requestConveyor.MakeRequest<object>(request, () => new UniformRequest().WithField(LanguageFieldName, language), new RequestExecutionParams(true), JsonConvert.SerializeObject, "application/json");
            return SaveLanguageResult.Success;
        }
    }
}
