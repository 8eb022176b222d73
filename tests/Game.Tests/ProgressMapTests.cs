using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.GrizzlyKingMap.UI;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's progress map in the started program, started by its starter in the signed-in session, with the Grizzly
    /// King map (skin 493): a slot asks for its map, the map's state is read and its popup shown; the player leaves
    /// the map without a choice, so the map takes its path step by itself, sends it, and starts the mini-game the
    /// server attached to it; when that game ends the map opens again, and its next step closes that game out.
    /// </summary>
    [Collection("App")]
    public sealed class ProgressMapTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "progress-map-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public ProgressMapTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.GrizzlyKingMap", "BRITEVEX.CommonViews.Popups");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        private static string Map(int path, string miniGame = null) =>
            "{\"actions\":[],\"items\":[" +
            "{\"id\":71,\"groupId\":0,\"type\":\"PATH\",\"status\":\"READY\",\"level\":" + path + ",\"maxLevel\":20}," +
            "{\"id\":72,\"groupId\":0,\"type\":\"REPEAT_WIN\",\"status\":\"BLOCKED\",\"level\":1,\"maxLevel\":5}]" +
            (miniGame == null ? "" : ",\"miniGame\":{\"id\":\"" + miniGame + "\",\"type\":\"GrizzlyKingWheel_1\",\"external\":false}") + "}";

        [Fact]
        public async Task TheMapTakesItsPathStepStartsTheAttachedMiniGameAndOpensAgainWhenItEnds()
        {
            _server.Store("machines/493", Map(3));
            _server.Store("machines/493/select", Map(4, "mg-7"));
            _server.Store("state/values", "{\"grizzlyKingAverageBet\":2.5}");
            _session = await FeatureLogin.LogIn(_app, _server);
            var bus = _session.Resolve<IEventBusService>();
            MiniGameEventData started = null;
            using var subscription = bus.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "StartMinigameByGuid", d => started = d);

            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(493, false));
            });
            FeatureLogin.WaitUntil(() => Find<GrizzlyKingMapSelectionPopup>() != null);
            Assert.Single(_server.RequestsTo("machines/493"));

            _app.Host.Run(() => Find<GrizzlyKingMapSelectionPopup>()._btn_backToGame.Tap());

            FeatureLogin.WaitUntil(() => started != null);
            Assert.Equal(("mg-7", 493, "GrizzlyKingWheel_1"), (started.Guid, started.SkinId, started.Type));
            Assert.Contains("itemId=71", Assert.Single(_server.RequestsTo("machines/493/select")).Query);
            FeatureLogin.WaitUntil(() => Find<GrizzlyKingMapSelectionPopup>() == null);

            _server.Store("machines/493", Map(4));
            _app.Host.Run(() => bus.Publish("BRITEVEX.MiniGameService", "OneClickMiniGameEnded", started));

            FeatureLogin.WaitUntil(() => Find<GrizzlyKingMapSelectionPopup>() != null);
            Assert.Equal(2, _server.RequestsTo("machines/493").Count);

            // The next step, with no game attached, closes out the game the map started.
            string finished = null;
            using var finishedSubscription = bus.Subscribe<string>("BRITEVEX.MiniGameService", "ModuleMiniGameFinished", id => finished = id);
            _server.Store("machines/493/select", Map(5));
            _app.Host.Run(() => Find<GrizzlyKingMapSelectionPopup>()._btn_backToGame.Tap());
            FeatureLogin.WaitUntil(() => finished != null);
            Assert.Equal("mg-7", finished);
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
