using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Wolf3Map.UI;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's Wolf3 map (skin 462) in the started program, through the progress map's starter in the signed-in session:
    /// a slot asks for its map, the map's state is read and the Wolf3 popup shown; the player leaves it without a choice,
    /// so the map takes its path step by itself and starts the mini-game the server attached to it. With the clans on, the
    /// player's clan members at their steps; a player in no clan invited to join one.
    /// </summary>
    [Collection("App")]
    public sealed class Wolf3MapTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "wolf3-map-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public Wolf3MapTests()
        {
            // The map's scene: its stops along the path and their clan markers, which the popup finds by walking its slider.
            Directory.CreateDirectory(Path.Combine(_root, "ProgressMapsModule/progressMap_3"));
            File.WriteAllText(Path.Combine(_root, "ProgressMapsModule/progressMap_3/scene@.object"), string.Join("\n",
                Enumerable.Range(0, 21).SelectMany(i => new[] { $"map/item_slider/item{i}:Monosyne.Scene.V3.ControlNode", $"map/item_slider/user_{i}:Monosyne.Scene.V3.Widgets.WidgetNode" })));
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        private Wolf3MapSelectionPopup Popup() => _app.Host.Run(() => FeatureLogin.Find<Wolf3MapSelectionPopup>(Screen, null));

        private static string Map(int path, string miniGame = null) =>
            "{\"actions\":[],\"items\":[" +
            "{\"id\":61,\"groupId\":0,\"type\":\"PATH\",\"status\":\"READY\",\"level\":" + path + ",\"maxLevel\":20}," +
            "{\"id\":62,\"groupId\":0,\"type\":\"SUPER_FREE_SPINS\",\"status\":\"BLOCKED\",\"level\":1,\"maxLevel\":5}]" +
            (miniGame == null ? "" : ",\"miniGame\":{\"id\":\"" + miniGame + "\",\"type\":\"Wolf3Wheel\",\"external\":false}") + "}";

        [Fact]
        public async Task TheMapIsShownAndLeavingItTakesThePathStepAndStartsItsGame()
        {
            _server.Store("machines/462", Map(3));
            _server.Store("machines/462/select", Map(4, "mg-3"));
            _server.Store("state/values", "{}");
            _session = await FeatureLogin.LogIn(_app, _server);
            var bus = _session.Resolve<IEventBusService>();
            MiniGameEventData started = null;
            using var subscription = bus.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "StartMinigameByGuid", d => started = d);

            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(462, false));
            });
            FeatureLogin.WaitUntil(() => Popup() != null);
            Assert.Single(_server.RequestsTo("machines/462"));

            _app.Host.Run(() => Popup()._btn_backToGame.Tap());

            FeatureLogin.WaitUntil(() => started != null, 8000);
            Assert.Equal(("mg-3", 462, "Wolf3Wheel"), (started.Guid, started.SkinId, started.Type));
            Assert.Contains("itemId=61", Assert.Single(_server.RequestsTo("machines/462/select")).Query);
        }

        /// <summary>Signs in a player of the clan Lions (Me, the player, and Anna), with the clans segments on, and opens the map
        /// from a slot, the members at the path steps given; the map shows the clan.</summary>
        private async Task OpenTheClansMap(string progresses)
        {
            _server.Store("machines/462", Map(3));
            _server.Store("machines/462/select", Map(4));
            _server.Store("state/values", "{}");
            _server.Store("clan", "{\"clanId\":\"clan-1\",\"name\":\"Lions\",\"avatarId\":\"1\",\"members\":[{\"userId\":7},{\"userId\":5}]}");
            _server.Store("clans/public/v2/clans/clan-1/members", "{\"clanId\":\"clan-1\",\"members\":[" +
                "{\"userId\":\"7\",\"userRole\":\"Officer\",\"userInfo\":{\"userName\":\"Me\"}},{\"userId\":\"5\",\"userRole\":\"Owner\",\"userInfo\":{\"userName\":\"Anna\"}}]}");
            _server.Store("machines/462/progresses", progresses);
            _session = await FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone,
                new[] { BRITEVEX.Segmentation.API.GameFeature.Clans, BRITEVEX.Segmentation.API.GameFeature.Ways, BRITEVEX.Segmentation.API.GameFeature.CLANS_PHASE_2 });
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(462, false));
            });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Popup()?._name_txt?.TextLineRenderer.Text) == "Lions", 30000);
        }

        /// <summary>For a player in a clan (clan phase 2), the map shows the clan and its members at their path steps, read from
        /// the clan service and the map's progresses of the members.</summary>
        [Fact]
        public async Task TheMapShowsTheClanMembersAtTheirPathSteps()
        {
            await OpenTheClansMap("[{\"userId\":7,\"progress\":3},{\"userId\":5,\"progress\":5}]");

            Assert.Equal("Anna", _app.Host.Run(() => Popup().BfSearch<WidgetNode>("user_5").BfSearch<BitmapTextNode>("name_txt").TextLineRenderer.Text));
            Assert.Contains("userIds=7,5", Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("machines/462/progresses")).Query));

            // The player leaves the map (its path step taken) before the session ends.
            _app.Host.Run(() => Popup()._btn_backToGame.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("machines/462/select").Any() && Popup() == null);
        }

        /// <summary>Members at the same path step share its marker, which tells their count; a tap on it lists them, one clan
        /// member item each.</summary>
        [Fact]
        public async Task AStepWithSeveralClanMembersListsThemWhenTapped()
        {
            await OpenTheClansMap("[{\"userId\":7,\"progress\":3},{\"userId\":5,\"progress\":3}]");
            var step = _app.Host.Run(() => Popup().BfSearch<WidgetNode>("user_3"));
            Assert.Equal("2", _app.Host.Run(() => step.BfSearch<BitmapTextNode>("num_txt").TextLineRenderer.Text));

            _app.Host.Run(() => step.Touch(new Monosyne.Events.UpEvent()));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Popup()._clan_list.IsInState("show")));
            Assert.Equal(new[] { "Me", "Anna" }, _app.Host.Run(() => Popup()._user_list_holder.Children
                .Select(c => c.BfSearch<BitmapTextNode>("txt_name").TextLineRenderer.Text).ToArray()));

            _app.Host.Run(() => Popup()._btn_backToGame.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("machines/462/select").Any() && Popup() == null);
        }

        /// <summary>A player in no clan (clan phase 2) is asked on the map to join one: the map's clan button closes the map
        /// and shows the clans' join invitation, whose close opens the map again for its information.</summary>
        [Fact]
        public async Task APlayerInNoClanIsInvitedFromTheMapToJoinOne()
        {
            _server.Store("machines/462", Map(3));
            _server.Store("machines/462/select", Map(4));
            _server.Store("state/values", "{}");
            _server.Store("clan", "{\"clanId\":\"\"}");
            _session = await FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone,
                new[] { BRITEVEX.Segmentation.API.GameFeature.Clans, BRITEVEX.Segmentation.API.GameFeature.Ways, BRITEVEX.Segmentation.API.GameFeature.CLANS_PHASE_2 });
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(462, false));
            });
            // The map shows its clan indicator with the invitation once the player's clan is read.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Popup()?._clan_indicator.IsInState("show") == true));

            _app.Host.Run(() => Popup()._clan_btn.Tap());

            BRITEVEX.Clans.Arena.JoinInvite.View.ClanJoinInvitePopup invite = null;
            FeatureLogin.WaitUntil(() => (invite = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Clans.Arena.JoinInvite.View.ClanJoinInvitePopup>(Screen, null))) != null);
            FeatureLogin.WaitUntil(() => Popup() == null);
            _app.Host.Run(() => invite._closeBtn.Tap());

            FeatureLogin.WaitUntil(() => Popup() != null);
            Assert.Equal(2, _server.RequestsTo("machines/462").Count);
        }

        /// <summary>When the player's clan cannot be read (clan phase 2; the clans service gives no answer), the map's clan
        /// indicator tells that the clans are not responding.</summary>
        [Fact]
        public async Task TheMapTellsTheClansAreNotRespondingWhenThePlayersClanCannotBeRead()
        {
            _server.Store("machines/462", Map(3));
            _server.Store("machines/462/select", Map(4));
            _server.Store("state/values", "{}");
            _session = await FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone,
                new[] { BRITEVEX.Segmentation.API.GameFeature.Clans, BRITEVEX.Segmentation.API.GameFeature.Ways, BRITEVEX.Segmentation.API.GameFeature.CLANS_PHASE_2 });
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(462, false));
            });

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Popup()?._txt.IsInState("txt_0") == true));
            Assert.True(_app.Host.Run(() => Popup()._clan_indicator.IsInState("show")));
            Assert.NotEmpty(_server.RequestsTo("clan"));

            // The player leaves the map (its path step taken) before the session ends.
            _app.Host.Run(() => Popup()._btn_backToGame.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("machines/462/select").Any() && Popup() == null);
        }

        /// <summary>A clan summary with members but no name or logo is read as an error, not as the player's clan.</summary>
        [Fact]
        public async Task AClanSummaryWithMembersButNoNameOrLogoIsAnError()
        {
            _server.Store("clan", "{\"clanId\":\"clan-1\",\"members\":[{\"userId\":7}]}");
            _server.Store("clans/public/v2/clans/clan-1/members", "{\"clanId\":\"clan-1\",\"members\":[{\"userId\":\"7\",\"userRole\":\"Officer\",\"userInfo\":{\"userName\":\"Me\"}}]}");
            _session = await FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone,
                new[] { BRITEVEX.Segmentation.API.GameFeature.Clans, BRITEVEX.Segmentation.API.GameFeature.Ways, BRITEVEX.Segmentation.API.GameFeature.CLANS_PHASE_2 });

            var clan = await _session.Resolve<BRITEVEX.Clans.API.Interfaces.Service.ICompactClanService>().GetCompactClanModel(new Monosyne.Size(64, 64));

            Assert.Same(BRITEVEX.Clans.API.Model.CompactClanModel.WithError, clan);
        }

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_root, true);
        }
    }
}
