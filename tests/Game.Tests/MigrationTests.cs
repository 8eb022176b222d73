using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Autofac;
using BRITEVEX.Arena.Login;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Migration.API.Model;
using BRITEVEX.Migration.Base.Extender;
using BRITEVEX.Migration.View;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Extenders;
using BRITEVEX.Shared.Common.Model;
using DynamicConfig;
using EventBus;
using EventBus.Extensions.Commands;
using EventStreaming;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Env;
using SF.Common.UI;
using SF.Common.Utils.TaskResultNode;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The account migration (066, 067) in the started program: the start-up step sends "BRITEVEX.Migration"/"Migrate"
    /// on the bus, and the migration signs in to the source backend (a second server stand-in, with its own login
    /// service) as the device's guest, takes a migration token there and has the game's server migrate with it; once the
    /// arena's scene is up, the intro shows when the player has a migration bonus (its popups are blank placeholder
    /// scenes in the content) and then sends the player to the gifts (a feature not in the build: a test binder stands
    /// for its "Commands"/"OpenGifts"). The login is not in the build: a test logs in as the login does (the
    /// "Authenticated" scope with the game session, 099's flag loading steps, the feature modules started) and then runs
    /// the step as the login's loading steps would.
    /// </summary>
    [Collection("App")]
    public sealed class MigrationTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly GameServerStandIn _source = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly GiftsOpened _gifts = new GiftsOpened();
        private readonly string _content = Path.Combine(Path.GetTempPath(), "migration-" + Guid.NewGuid().ToString("N"));

        public MigrationTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _content);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            var config = _app.Resolve<DynamicConfigStore>();
            config.Set("migration:source_login_service", _source.BaseUrl);
            config.Set("migration:source_sa_registration_service", _source.BaseUrl);
            config.Set("migration:source_migration_service", _source.BaseUrl);
            config.Set("migration:migration_service", _server.BaseUrl);
        }

        public void Dispose()
        {
            _app.Dispose();
            _source.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_content, true);
        }

        private async Task<ILifetimeScope> LogIn(params GameFeatureString[] features)
        {
            _server.Store("game_features/v2", new JObject
            {
                ["segmentIds"] = new JArray(), ["featureIds"] = new JArray(features.Select(f => f.Id))
            }.ToString());
            var scope = _app.Container.BeginLifetimeScope("Authenticated", b =>
            {
                b.RegisterInstance(new GameSession("7", "s-1")).As<IGameSession>();
                b.RegisterType<GetGameFeaturesExtender>();
                b.RegisterType<SaveGameFeaturesExtender>();
                b.RegisterInstance(_gifts);
                b.RegisterType<OpenGiftsCommand>();
                b.RegisterType<GiftsCommandBinder>().As<IEventBusCommandsBinder>().AsSelf().SingleInstance();
            });
            scope.Resolve<GiftsCommandBinder>().BindAll();
            await new TaskResultNodeChain(scope.Resolve<GetGameFeaturesExtender>(), scope.Resolve<SaveGameFeaturesExtender>()).Execute();
            await _app.Host.Run(() =>
            {
                scope.Resolve<IModulesOrchestrator>().StartFeatureDependentModules(scope.Resolve<IFeatureProvider>());
                return StartupLogin.ReadBonuses(scope);
            });
            return scope;
        }

        /// <summary>The arena's scene is up: the arena announces it with its view context, as the arena does.</summary>
        private ModulesRootViewContext ArenaIsUp(ILifetimeScope scope)
        {
            var arena = new ModulesRootViewContext();
            _app.Host.Run(() => scope.Resolve<IEventBusService>().Publish<IViewContext>("BRITEVEX.Arena", "SceneInitialized", arena));
            return arena;
        }

        private T Shown<T>(ModulesRootViewContext arena) where T : class
        {
            T view = null;
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() => arena.ShownViews.OfType<T>().LastOrDefault())) != null);
            return view;
        }

        private static async Task<object> RunMigrationStep(ILifetimeScope scope)
        {
            var results = await new TaskResultNodeChain(scope.Resolve<MigrationExtender>()).Execute();
            return results["Migration"];
        }

        private IEnumerable<string> MigrationEvents() =>
            _app.Resolve<EventStreamingService>().SentEvents.Select(e => e.Name).Where(n => n.StartsWith("MIGRATION_"));

        /// <summary>The device's account at the source backend (a new session of it).</summary>
        private (string UserId, string SessionToken) SourceAccountOfTheDevice() => _source.Login.OpenSession(_app.Resolve<IDeviceIdentification>().Udid);

        private void TheTargetAnswers(string status) => _server.Store("public/migrate/status", new JObject { ["Status"] = status }.ToString());

        [Fact]
        public async Task The_start_migrates_the_account_from_the_source_backend()
        {
            TheTargetAnswers("NONE");
            _source.Store("public/token", new JObject { ["Token"] = "mt-42" }.ToString());
            _server.Store("public/migrate", new JObject { ["Xp"] = 1200, ["Level"] = 7, ["Oid"] = "o-1" }.ToString());

            using (var scope = await LogIn(GameFeatureString.Migration))
            {
                Assert.Equal(MigrationStatus.MIGRATED, await RunMigrationStep(scope));
            }

            // The device's guest signed in to the source backend, under the client type the source knows it by.
            var registration = JObject.Parse(_source.RequestsTo("register/android").Single().Body);
            Assert.Equal("PLTF RU Android SA", (string)registration["clientTypeName"]);
            Assert.Equal("PLTF RU Android SA", (string)JObject.Parse(_source.RequestsTo("login").Single().Body)["clientType"]);
            Assert.Single(_source.RequestsTo("me"));
            var guest = SourceAccountOfTheDevice();
            // The token was asked for the source session, and the game's server migrated with it.
            var tokenQuery = HttpUtility.ParseQueryString(_source.RequestsTo("public/token").Single().Query);
            Assert.Equal(guest.UserId, tokenQuery["user_id"]);
            Assert.False(string.IsNullOrEmpty(tokenQuery["session_id"]));
            Assert.Contains("mt-42", _server.RequestsTo("public/migrate").Single().Body);
            Assert.Equal(new[] { "MIGRATION_STARTED", "MIGRATION_SUCCEEDED" }, MigrationEvents());
        }

        [Fact]
        public async Task An_account_already_migrated_or_a_feature_off_is_left_alone()
        {
            TheTargetAnswers("FULL");
            using (var scope = await LogIn(GameFeatureString.Migration))
            {
                Assert.Equal(MigrationStatus.Migrated, await RunMigrationStep(scope));
            }
            using (var scope = await LogIn())
            {
                Assert.Equal(MigrationStatus.Success, await RunMigrationStep(scope));
            }

            Assert.Single(_server.RequestsTo("public/migrate/status"));
            Assert.Empty(_source.RequestsTo("register/android"));
            Assert.Empty(_server.RequestsTo("public/migrate"));
            Assert.Empty(MigrationEvents());
        }

        [Fact]
        public async Task A_failed_step_leaves_the_migration_for_a_later_start()
        {
            TheTargetAnswers("PARTIAL");
            using (var scope = await LogIn(GameFeatureString.Migration))
            {
                // The source backend does not know the token call: no token.
                Assert.Equal(MigrationStatus.NeedToTryAgain, await RunMigrationStep(scope));
                Assert.Empty(_server.RequestsTo("public/migrate"));

                // The game's server refuses the migration.
                _source.Store("public/token", new JObject { ["Token"] = "mt-43" }.ToString());
                _server.Enqueue("public/migrate", 500, "{\"message\":\"down\"}");
                Assert.Equal(MigrationStatus.NOT_MIGRATED, await RunMigrationStep(scope));

                // The source backend cannot be reached for the sign-in.
                _source.Dispose();
                Assert.Equal(MigrationStatus.NeedToTryAgain, await RunMigrationStep(scope));
            }
            Assert.Single(_server.RequestsTo("public/migrate"));
            Assert.Equal(new[] { "MIGRATION_STARTED", "MIGRATION_STARTED", "MIGRATION_FAILED", "MIGRATION_STARTED" }, MigrationEvents());
        }

        [Fact]
        public async Task With_a_migration_bonus_the_arena_shows_the_intro_and_then_the_gifts()
        {
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"b-9\",\"bonusType\":\"Migration\"}]}");
            using (var scope = await LogIn(GameFeatureString.Migration))
            {
                var arena = ArenaIsUp(scope);

                var welcome = Shown<MigrationWelcomePopup>(arena);
                _app.Host.Run(() => welcome.SceneObject.FindById<ButtonNode>("collectBtn").Tap());
                var enjoy = Shown<MigrationEnjoyPopup>(arena);
                Assert.Null(_app.Host.Run(() => arena.ShownViews.OfType<MigrationWelcomePopup>().FirstOrDefault()));
                _app.Host.Run(() => enjoy.SceneObject.FindById<ButtonNode>("collectBtn").Tap());

                FeatureLogin.WaitUntil(() => _gifts.Count == 1);
                Assert.Empty(_app.Host.Run(() => arena.ShownViews));
                Assert.Equal(new[] { "MIGRATION_POPUP_IMPRESSION_SUCESS", "MIGRATION_POPUP_BUTTON_CLICKED" }, MigrationEvents());
            }
        }

        [Fact]
        public async Task Without_a_migration_bonus_the_arena_shows_no_intro()
        {
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            using (var scope = await LogIn(GameFeatureString.Migration))
            {
                var arena = ArenaIsUp(scope);
                _app.Host.Idle();
                _app.Host.Idle();

                Assert.Empty(_app.Host.Run(() => arena.ShownViews));
                Assert.Equal(0, _gifts.Count);
            }
        }

        /// <summary>The gifts the player was sent to (the gifts feature's "Commands"/"OpenGifts", which is not in the build).</summary>
        public sealed class GiftsOpened
        {
            private int _count;

            public int Count => _count;

            public void Open() => System.Threading.Interlocked.Increment(ref _count);
        }

        public sealed class OpenGiftsCommand : EventBusCommand<object>
        {
            private readonly GiftsOpened _gifts;

            public OpenGiftsCommand(GiftsOpened gifts, ResponseWithTopic responseWithTopic, IEventBusService busService) : base(responseWithTopic, busService)
            {
                _gifts = gifts;
            }

            protected override Task ProcessCommand(object param)
            {
                _gifts.Open();
                return Task.CompletedTask;
            }
        }

        public sealed class GiftsCommandBinder : GenericCommandBinder
        {
            public GiftsCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "Commands")
            {
                Bind("OpenGifts").To<OpenGiftsCommand>().Build();
            }
        }
    }
}
