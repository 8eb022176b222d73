// Stand-in for the in-app API's server calls (BRITEVEX.InApp.API.InAppApiService) and their registration: the user
// messages service on the game server (the UserMessages communicator), for the signed-in player's session. A
// trigger's messages are asked with POST user_messages/trigger (userId, sessionId, trigger, eventValue), answered
// {"messages":[...]} (a failed ask: none); the player's action is sent with POST user_messages/action (userId, sessionId, inAppId,
// ctaId, action), answered with no data; a message the player has seen with POST user_messages/viewed (userId,
// sessionId, inAppId), answered with no data. The player's messages are kept per session in a UserMessagesRepository.
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Session;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.InApp.API.UserMessages;
using Core.Http;
using Newtonsoft.Json;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.InApp.API
{
    public class InAppApiService : IInAppApiService
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public InAppApiService(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public async Task<UserMessageModel[]> GetInAppsTask(InAppEventType inAppEventType, string eventValue)
        {
            var address = new RpcAddress(ServerCommunicator.UserMessages, "user_messages/trigger", RequestPlacement.Body, HttpMethod.Post);
            // A trigger the server answers with no messages or not at all gives none: the pull's callers (in async void
            // handlers, unawaited) take an empty pull as its only failure.
            var response = await _requestConveyor.MakeRawRequest<UserMessagesResponse>(address, () => Request()
                    .WithField("trigger", inAppEventType.ToString())
                    .WithField("eventValue", eventValue)
                    .Fields,
                new RequestExecutionParams(false)).ConfigureAwait(false);
            return response.GetResultSafe().Data?.Messages ?? new UserMessageModel[0];
        }

        public Task SendUserActionRequest(long inAppId, long ctaId, MessageAction actionId)
        {
            var address = new RpcAddress(ServerCommunicator.UserMessages, "user_messages/action", RequestPlacement.Body, HttpMethod.Post)
                .WithExpectNullData();
            return _requestConveyor.MakeRequest<object>(address, () => Request()
                    .WithField("inAppId", inAppId)
                    .WithField("ctaId", ctaId)
                    .WithField("action", (int)actionId)
                    .Fields,
                new RequestExecutionParams(false));
        }

        public Task UpdateViewedInApp(long inAppId)
        {
            var address = new RpcAddress(ServerCommunicator.UserMessages, "user_messages/viewed", RequestPlacement.Body, HttpMethod.Post)
                .WithExpectNullData();
            return _requestConveyor.MakeRequest<object>(address, () => Request()
                    .WithField("inAppId", inAppId)
                    .Fields,
                new RequestExecutionParams(false));
        }

        private UniformRequest Request() =>
            new UniformRequest().WithUserIdCamelCase(_gameSession.UserId).WithSessionIdCamelCase(_gameSession.SessionId);

        public class UserMessagesResponse
        {
            [JsonProperty("messages")]
            public UserMessageModel[] Messages { get; set; }
        }
    }

    public class InAppApiModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<InAppApiService>().As<IInAppApiService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<UserMessagesRepository>().As<IUserMessagesRepository>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<Shared.InApp.Commands.GetFilteredInAppsCommand>().AsSelf();
            builder.RegisterType<Analytics.VideoInAppPerformanceEventStreamCommand>().As<Analytics.IVideoInAppPerformanceEventStreamCommand>();
        }
    }
}
