/*
 * Exercises the games features against a local game server. Machine lists are fetched into the
 * games repository by the UpdateMachines command or the bus request. A failed lobby request falls
 * back to the default list. The grouped machines call is covered, along with badges from game
 * settings and icon overlays. Start sets the default lobby file and level range in the dynamic
 * config before signing in, and takes optional container registrations applied before the app
 * starts. Every test reads results through the shared games repository, so fetched lists stay
 * across calls in the same test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Games.API.Command.UpdateMachines;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Games.API.Overlay;
using BRITEVEX.Games.API.Service;
using BRITEVEX.RemoteResourcesExtensions.Assets.Logic;
using BRITEVEX.Games.Contracts;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 124's games in the running program: machine lists fetched from the machines service into the games repository
    /// when a feature asks on the bus (as 125 Adventures and Saga do), the default lobby list for new players when the
    /// lobby request fails, the machines' badges from the game settings, and the icon overlays an icon can carry.
    /// </summary>
    [Collection("App")]
    public sealed class GamesTests : IDisposable
    {
        /// <summary>
        /// Game settings path the badge test stores its badges block at.
        /// </summary>
        private const string SettingsPath = "game_settings/public/v1/settings/segmented";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        /// <summary>
        /// Not readonly because each test starts the app itself, some with extra registrations;
        /// Dispose allows it to be null.
        /// </summary>
        private TestApp _app;
        private ILifetimeScope _session;

        public GamesTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
        }

        /// <summary>
        /// beforeStart receives the container builder before the app is built, which is how the
        /// overlay test adds its two overlays.
        /// </summary>
        private void Start(Action<ContainerBuilder> beforeStart = null)
        {
            _app = TestApp.Start(beforeStart: beforeStart);
            // The default lobby list is read from this server file; the level range 1 to 3 sits
            // next to it in the ftue settings.
            _app.Resolve<DynamicConfigStore>().Set("ftue_config:default_machines_list_file", _server.BaseUrl + "ftue/default_machines.json");
            _app.Resolve<DynamicConfigStore>().Set("ftue_config:machines_from_level", 1);
            _app.Resolve<DynamicConfigStore>().Set("ftue_config:machines_to_level", 3);
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Resolved from the app, not the session, and passed to each command so results land in
        /// this repository.
        /// </summary>
        private IGamesRepository Games => _app.Resolve<IGamesProvider>().GamesRepository;

        /// <summary>
        /// Runs the UpdateMachines command of the machines service for one machine type, optionally
        /// with extra parameters.
        /// </summary>
        private Task UpdateMachines(string type, UpdateMachinesParams parameters = null) =>
            _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.Games:MachinesService", "UpdateMachines",
                new UpdateMachinesCommandParams { MachineType = type, GamesRepository = Games, AdditionalParameters = parameters });

        [Fact]
        public async Task A_features_request_puts_the_machines_of_a_type_in_the_repository()
        {
            Start();
            // Island sets isAdventureRoom and Cave does not, so the flags read back as true and
            // false; Cave's resourceVersion is given as "0".
            _server.Store("adventures", "[{\"id\":7,\"name\":\"Island\",\"isAdventureRoom\":true},{\"id\":8,\"name\":\"Cave\",\"resourceVersion\":\"0\"}]");

            await UpdateMachines("adventures");

            Assert.Equal(new[] { (7, "Island", true), (8, "Cave", false) },
                Games.GetGameModelsByType("adventures").Select(g => (g.GameId, g.Name, g.IsAdventureRoom)));
            Assert.Equal("Cave", Games.GetById(8).Name);
            // The request body carries the player's id, 7 as asserted.
            Assert.Contains("userId=7", Assert.Single(_server.RequestsTo("adventures")).Body);
        }

        [Fact]
        public async Task A_refresh_the_server_does_not_answer_keeps_the_machines_of_the_type()
        {
            Start();
            _server.Store("adventures", "[{\"id\":7,\"name\":\"Island\"}]");
            await UpdateMachines("adventures");
            // The next answer at "adventures" is queued as a 503.
            _server.Enqueue("adventures", 503);

            // The refresh gets the 503; the earlier list for the type is expected to stay in the
            // repository.
            await UpdateMachines("adventures", new UpdateMachinesParams(false, 0));

            Assert.Equal("Island", Games.GetGameModelsByType("adventures").Single().Name);
            // Two requests: the first load and the refresh that failed.
            Assert.Equal(2, _server.RequestsTo("adventures").Count);
        }

        [Fact]
        public async Task A_new_player_gets_the_default_lobby_when_the_lobby_request_fails()
        {
            Start();
            // Nothing stored at "lobby": the machines service answers 404.
            _server.Store("ftue/default_machines.json", "[{\"id\":1,\"name\":\"Classic Sevens\"}]");

            await UpdateMachines("lobby");

            Assert.Equal("Classic Sevens", Games.GetGameModelsByType("lobby").Single().Name);
            // One lobby request shows the fallback happens without repeating the failed request.
            Assert.Single(_server.RequestsTo("lobby"));
        }

        [Fact]
        public async Task The_lobby_and_classic_lists_are_fetched_together_as_machine_models()
        {
            Start();
            // The locale set here is the one the returned machine models carry.
            _app.Resolve<AssetsLocaleReader>().AssetsLocale = "de";
            _server.Store("groups", "{\"lobby\":[{\"id\":1,\"name\":\"A\",\"resourceVersion\":\"0\"}],\"classic\":[{\"id\":2,\"name\":\"B\",\"resourceVersion\":\"1.2.3\"}]}");

            // One request to "groups" returns both types, keyed by type name in the answer.
            var machines = await _session.Resolve<IMachinesService>().GetMachinesByTypes(new[] { "lobby", "classic" }, new UpdateMachinesParams(false, 0));

            // A resourceVersion of "0" is read back as "0.0.0", while "1.2.3" is kept.
            Assert.Equal(("A", "0.0.0", "de"), (machines["lobby"].Single().Name, machines["lobby"].Single().ResourceVersion, machines["lobby"].Single().Locale));
            Assert.Equal("1.2.3", machines["classic"].Single().ResourceVersion);
            // Both types are requested in one query, joined by a comma in the order given.
            Assert.Contains("groups=lobby,classic", Assert.Single(_server.RequestsTo("groups")).Query);
        }

        [Fact]
        public async Task Machines_of_a_type_are_fetched_on_the_bus_only_when_none_are_loaded()
        {
            Start();
            _server.Store("adventures", "[{\"id\":7,\"name\":\"Island\"}]");
            var bus = _app.Resolve<IEventBusService>();

            // Publishing twice: after the first request loads the type, the second finds machines
            // already loaded and sends no request.
            for (var i = 0; i < 2; i++)
                await bus.PublishRequest<UnitSerializable>("BRITEVEX.Machines", "UpdateMachinesByGroupId",
                    new UpdateMachinesByTypeCommandParams { MachineType = "adventures", WithRetry = false }).Task;

            Assert.Equal("Island", Games.GetById(7).Name);
            Assert.Single(_server.RequestsTo("adventures"));
        }

        [Fact]
        public async Task The_badges_that_have_not_expired_are_put_on_the_games()
        {
            Start();
            _server.Store("lobby", "[{\"id\":1,\"name\":\"A\"},{\"id\":2,\"name\":\"B\"},{\"id\":3,\"name\":\"C\"}]");
            await UpdateMachines("lobby");
            // Expiry is in Unix milliseconds: machine 1 has 0, machine 2 has 1000 (a moment just
            // after the 1970 epoch, long past), and machine 3 one day from now.
            _server.Store(SettingsPath, "{\"values\":{\"badges\":[" +
                "{\"machine_id\":1,\"badge_type\":\"new\",\"expiration_ts\":0}," +
                "{\"machine_id\":2,\"badge_type\":\"hot\",\"expiration_ts\":1000}," +
                "{\"machine_id\":3,\"badge_type\":\"hot\",\"expiration_ts\":" + DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeMilliseconds() + "}]}}");

            await _session.Resolve<GenericCommandProxy>().Execute("MachinesBadges", "UpdateBadges", Games);

            // Machine 1's badge with expiration 0 is kept and machine 2's past expiry leaves no
            // badge; machine 3's future expiry keeps "hot".
            Assert.Equal(new[] { "new", null, "hot" }, new[] { 1, 2, 3 }.Select(id => Games.GetById(id).Badge));
        }

        [Fact]
        public void Only_the_icon_overlays_whose_components_the_icon_has_are_kept()
        {
            // Overlay full needs frame and label, both in the components below; partial needs
            // ribbon, which is missing.
            var full = new Overlay("frame", "label");
            var partial = new Overlay("frame", "ribbon");
            Start(b =>
            {
                b.RegisterInstance(full).As<IGameIconOverlay>();
                b.RegisterInstance(partial).As<IGameIconOverlay>();
            });
            // Only frame and label are offered, so only full can be satisfied.
            var components = new Dictionary<string, ContainerNode> { ["frame"] = new ContainerNode(_app.Game), ["label"] = new ContainerNode(_app.Game) };

            var overlays = _app.Resolve<IGameIconOverlayResolver>().GetValidOverlays(components);

            // Only the overlay whose needed names are all present is returned.
            Assert.Same(full, Assert.Single(overlays));
            Assert.Equal(new[] { "frame", "label" }, full.Components.Keys);
            // An overlay that is not valid is never initialized, so its Components stays null.
            Assert.Null(partial.Components);
        }

        /// <summary>
        /// A test overlay that needs the names it is given and records the components it is
        /// initialized with.
        /// </summary>
        private sealed class Overlay : IGameIconOverlay
        {
            private readonly string[] _needed;

            public Overlay(params string[] needed)
            {
                _needed = needed;
            }

            public Dictionary<string, ContainerNode> Components { get; private set; }

            public IEnumerable<string> GetNeededComponentNames() => _needed;

            public void Initialize(Dictionary<string, ContainerNode> components) => Components = components;
        }

        public void Dispose()
        {
            // The session is null when a test ends before Start signs in, so it is only disposed
            // when present.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            // The null-conditional call covers a test that ended before Start created the app.
            _app?.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
