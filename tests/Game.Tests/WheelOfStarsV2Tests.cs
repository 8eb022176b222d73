using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.WheelOfStarsV2.API.Context;
using BRITEVEX.WheelOfStarsV2.Api.Context;
using BRITEVEX.WheelOfStarsV2.Api.Model;
using BRITEVEX.Recovery.Api.EventBusParams;
using DynamicConfig;
using EventBus;
using Server;
using SF.Common.GameState;
using SF.Common.UI;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 114 in the started program: the wheel of stars answers the "BRITEVEX.WheelOfStarsV2" commands that the card
    /// album sends (through the command proxy, in the signed-in session): whether a collection's wheel may be spun,
    /// and opening the wheel for a collection, both only while the feature is on; and, once signed in, it asks for the
    /// unfinished wheels when the recovery lists them and the arena has loaded.
    /// </summary>
    [Collection("App")]
    public sealed class WheelOfStarsV2Tests : IDisposable
    {
        private const string Topic = "BRITEVEX.WheelOfStarsV2";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public WheelOfStarsV2Tests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:wheel_of_stars_service_path", _server.BaseUrl + "wos/");
        }

        private async Task SignIn(bool featureOn = true) =>
            _session = featureOn
                ? await FeatureLogin.LogIn(_app, _server, GameFeatureString.WheelOfStarsV2)
                : await FeatureLogin.LogIn(_app, _server);

        private Task<object> Send(string name, object context) =>
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, name, context));

        private IViewContext ViewContext() => _app.Resolve<IObservableViewContext>().ViewContext;

        [Fact]
        public async Task The_availability_of_a_collections_wheel_is_its_cooldown_at_the_server()
        {
            _server.Store("wos/cooldown", "{\"timeLeft\":12.5}");
            await SignIn();

            var info = (WOSAvailabilityInfo)await Send("GetWOSAvailability", new WOSAvailabilityContext(7));

            Assert.Equal((true, false, 12.5), (info.IsFeatureAvailable, info.IsSpinAvailable, info.Cooldown));
            var request = Assert.Single(_server.RequestsTo("wos/cooldown"));
            Assert.Contains("collectionId=7", request.Query);
            Assert.Contains("session_id=s-1", request.Query);
        }

        [Fact]
        public async Task With_the_feature_off_the_wheel_is_neither_available_nor_opened()
        {
            await SignIn(featureOn: false);

            var info = (WOSAvailabilityInfo)await Send("GetWOSAvailability", new WOSAvailabilityContext(7));
            var opened = (bool)await Send("OpenWOS", new WOSContext(ViewContext(), 7));

            Assert.Equal((false, false, 0.0), (info.IsFeatureAvailable, info.IsSpinAvailable, info.Cooldown));
            Assert.False(opened);
            Assert.Empty(_server.RequestsTo("wos/cooldown"));
            Assert.Empty(_server.RequestsTo("wos/collectionGames"));
        }

        [Fact]
        public async Task A_wheel_in_cooldown_is_not_opened_after_the_unfinished_games_were_asked_for()
        {
            _server.Store("wos/collectionGames", "[]");
            _server.Store("wos/cooldown", "{\"timeLeft\":3600}");
            await SignIn();

            var opened = (bool)await Send("OpenWOS", new WOSContext(ViewContext(), 7));

            Assert.True(opened);
            Assert.Single(_server.RequestsTo("wos/collectionGames"));
            Assert.Single(_server.RequestsTo("wos/cooldown"));
            Assert.Empty(_server.RequestsTo("wos/preview"));
            Assert.Empty(_server.RequestsTo("wos/state"));
        }

        [Fact]
        public async Task Unfinished_wheels_are_asked_for_once_recovery_lists_them_and_the_arena_has_loaded()
        {
            _server.Store("wos/collectionGames", "[]");
            await SignIn();
            var screen = _app.Resolve<ObservableViewContext>();

            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Recovery", "PublishRecoverableTypes",
                new RecoverableTypesParams { RecoverableTypes = new List<string> { "WoS" } }));
            _app.Host.Idle(200);
            Assert.Empty(_server.RequestsTo("wos/collectionGames"));

            _app.Host.Run(() => screen.ViewContextApplicationState = ApplicationState.ArenaLoaded);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("wos/collectionGames").Any());
            Assert.Contains("session_id=s-1", _server.RequestsTo("wos/collectionGames").Single().Query);
        }

        public void Dispose()
        {
            _session?.Dispose();
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
