using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Vkontakte.Flow;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Mobile.Authentication.Vkontakte.Model;
using BRITEVEX.Mobile.Relogin.Controller;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Command;
using BRITEVEX.Relogin.API.Events;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Relogin.API.Settings;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Extenders;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.SocialLogin.API.Event;
using DynamicConfig;
using EventBus;
using EventBus.Extensions.RemoteApi;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Utils.TaskResultNode;
using SocialNetworks;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 075's re-login for the mobile platforms in the started program: the player signs in with Vkontakte (081's login
    /// command, then the Vkontakte flow against the game server stand-in, which asks the network's stand-in whose token it
    /// is) and the login opens the "Authenticated" scope with the game session; a re-login is asked for on the bus as the
    /// program's callers do, and a dead network session is reported to the session monitor that the signed-in session
    /// starts.
    /// </summary>
    [Collection("App")]
    public sealed class ReloginPlatformsTests : IDisposable
    {
        private const string PlayerId = "700";
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly VkontakteStandIn _network = VkontakteStandIn.Start();
        private readonly TestApp _app;
        private readonly List<SocialLoginEvent> _announced = new List<SocialLoginEvent>();

        public ReloginPlatformsTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_vkontakte_base_url", _network.BaseUrl);
            _server.Login.UseNetwork(Server.LoginService.Vkontakte, _network.BaseUrl);
            _network.RegisterPlayer(new SocialAccount { Id = PlayerId, FirstName = "Vera", LastName = "Nox" });
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("vkontakte:app_id", "6100");
        }

        public void Dispose()
        {
            _app.Dispose();
            _network.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_vkontakte_base_url", null);
        }

        /// <summary>Signs in with Vkontakte as the login does and opens the signed-in scope with its game session.</summary>
        private async Task<ILifetimeScope> LogInWithVkontakte()
        {
            await _app.Resolve<ILoginToVkontakteCommand>().Login();
            var login = await _app.Resolve<IVkontakteAuthenticationFlow>().Authenticate();
            var session = new GameSession(login.UserId, login.SessionId) { LoginMode = LoginMode.Vkontakte };
            return _app.Container.BeginLifetimeScope("Authenticated", b =>
            {
                b.RegisterInstance(session).AsSelf().As<IGameSession>();
                b.RegisterType<GetGameFeaturesExtender>();
                b.RegisterType<SaveGameFeaturesExtender>();
            });
        }

        private static Task AskForRelogin(ILifetimeScope scope) =>
            scope.Resolve<EventBusCommandsProxy<object, ReloginCommandParams>>()
                .Execute("BRITEVEX.Relogin", "ReloginEvent", new ReloginCommandParams { Source = "test" })
                .WaitAsync(Timeout);

        /// <summary>The game server's Vkontakte sign-in calls so far.</summary>
        private int SignInCalls() =>
            _server.RequestsTo("vkontakte/register/mobile").Count + _server.RequestsTo("vkontakte/connect/mobile").Count;

        private IDisposable ListenForSocialLogins() =>
            _app.Resolve<IEventBusSubscriber>().Subscribe<SocialLoginEvent>("BRITEVEX.SocialLogin", "SocialLoginCompleted", _announced.Add);

        [Fact]
        public async Task A_relogin_signs_in_to_the_network_again_then_to_the_game_server_for_the_current_mode()
        {
            using (var scope = await LogInWithVkontakte())
            {
                var session = scope.Resolve<GameSession>();
                var before = session.SessionId;
                var oldToken = _app.Resolve<IVkontakteAuthenticationMobileDataProvider>().AccessToken;
                var signIns = _network.SignIns;
                scope.Resolve<ReloginExecutorSettings>().ReloginToSocialNetwork = true;
                _network.ExpireTokens();

                await AskForRelogin(scope);

                // The player signed in to the network again (a new token), then to the game server (its saved sign-in).
                Assert.Equal(signIns + 1, _network.SignIns);
                var newToken = _app.Resolve<IVkontakteAuthenticationMobileDataProvider>().AccessToken;
                Assert.NotEqual(oldToken, newToken);
                Assert.Contains(newToken, _network.ValidTokens);
                var refresh = Assert.Single(_server.RequestsTo("refresh"));
                Assert.True(_network.Requests.Max(r => r.ReceivedAt) <= refresh.ReceivedAt);
                Assert.NotEqual(before, session.SessionId);
                Assert.Equal(_app.Resolve<ISessionTokenProvider>().SessionToken, session.Session.SessionToken);
            }
        }

        [Fact]
        public async Task A_relogin_that_cannot_run_leaves_the_session_and_asks_the_server_nothing()
        {
            using (var scope = await LogInWithVkontakte())
            {
                var session = scope.Resolve<GameSession>();
                var before = session.SessionId;
                var calls = SignInCalls();

                // The network refuses the player (no account on this device): the game server is not asked.
                scope.Resolve<ReloginExecutorSettings>().ReloginToSocialNetwork = true;
                _network.RegisterPlayer(null);
                await AskForRelogin(scope);
                Assert.Equal(calls, SignInCalls());

                // A mode this platform has no re-login for.
                scope.Resolve<ReloginExecutorSettings>().ReloginToSocialNetwork = false;
                _app.Resolve<ILastRegistrationModeStorage>().LastRegistrationMode = LoginMode.Facebook;
                await AskForRelogin(scope);
                Assert.Equal(calls, SignInCalls());

                Assert.Equal(before, session.SessionId);
                Assert.False(scope.Resolve<ReloginExecutorSettings>().IsSilentReloginInProgress);
            }
        }

        [Fact]
        public async Task A_dead_network_session_asks_for_the_network_login_again_and_announces_it()
        {
            using (ListenForSocialLogins())
            using (var scope = await LogInWithVkontakte())
            {
                var signIns = _network.SignIns;
                await StartSessionModules(scope);

                _app.Host.Run(() => scope.Resolve<UnauthorizedSessionHandler>().Handle("api"));

                // 081's login controller announces the login, and the session monitor does too once it has the user.
                FeatureLogin.WaitUntil(() => _announced.Count == 2, (int)Timeout.TotalMilliseconds);
                Assert.All(_announced, login => Assert.Same(LoginMode.Vkontakte, login.LoginMode));
                Assert.All(_announced, login => Assert.Equal(PlayerId, login.User.Id));
                Assert.Equal(signIns + 1, _network.SignIns);
            }
        }

        [Fact]
        public async Task A_dead_session_of_a_mode_without_a_network_login_announces_nothing()
        {
            using (ListenForSocialLogins())
            using (var scope = await LogInWithVkontakte())
            {
                scope.Resolve<GameSession>().LoginMode = LoginMode.Standalone;
                var signIns = _network.SignIns;
                await StartSessionModules(scope);

                _app.Host.Run(() => scope.Resolve<UnauthorizedSessionHandler>().Handle("api"));

                await Task.Delay(200);
                Assert.Empty(_announced);
                Assert.Equal(signIns, _network.SignIns);
            }
        }

        /// <summary>Loads the player's feature flags and starts the session's modules, as the signed-in session does.</summary>
        private async Task StartSessionModules(ILifetimeScope scope)
        {
            _server.Store("game_features/v2", new JObject { ["segmentIds"] = new JArray(), ["featureIds"] = new JArray() }.ToString());
            await new TaskResultNodeChain(scope.Resolve<GetGameFeaturesExtender>(), scope.Resolve<SaveGameFeaturesExtender>()).Execute();
            _app.Host.Run(() => scope.Resolve<IModulesOrchestrator>().StartFeatureDependentModules(scope.Resolve<IFeatureProvider>()));
        }
    }
}
