using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.CasinoGuard.ChallengePopup.View;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.GameState;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/CasinoGuard in the started program, started by its feature starter in the signed-in session of a player whom
    /// the segmentation gives guard-the-casino: once the lobby is up, the server's pushes start a challenge (its state
    /// read from the casino guard service on the server stand-in) and show its popups.
    /// </summary>
    [Collection("App")]
    public sealed class CasinoGuardTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "casino-guard-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public CasinoGuardTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.CasinoGuard", "BRITEVEX.CommonViews.Popups");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:casino_guard_service_path", _server.BaseUrl + "casinoguard/");
        }

        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        private static string Message(string type, string payload) =>
            $"{{\"id\":\"m-{Guid.NewGuid():N}\",\"type\":\"{type}\",\"payload\":{payload}}}";

        private const string Status = "{\"id\":\"c-1\",\"jarCount\":2,\"currentJarIndex\":0,\"barSize\":100,\"barProgress\":20," +
            "\"nextRaidInSec\":600,\"timeLeftSec\":3600,\"minBet\":1,\"betMultiplier\":1,\"booster\":{\"remainingSpins\":0}," +
            "\"currentRewards\":[{\"skuId\":0,\"data\":{\"amount\":5000},\"bonusId\":\"b-1\"}]}";

        /// <summary>Signs in with guard-the-casino, popups allowed, in the lobby.</summary>
        private void EnterTheLobby()
        {
            _server.Store("casinoguard/challenge", Status);
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.CasinoGuard).GetAwaiter().GetResult();
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Resume;
                bus.PublishSimple("BRITEVEX.Arena", "ArenaReady");
            });
        }

        [Fact]
        public void A_started_challenge_shows_its_intro_popup_with_the_coins_to_guard()
        {
            EnterTheLobby();

            _server.Push("messaging", Message("casinoGuard.challenge.started", "{\"id\":\"c-1\",\"durationSec\":3600,\"assetId\":\"cg-intro\"}"));

            FeatureLogin.WaitUntil(() => Find<CasinoGuardChallengePopup>() != null, 30000);
            Assert.NotEmpty(_server.RequestsTo("casinoguard/challenge"));
            var popup = Find<CasinoGuardChallengePopup>();
            Assert.Equal("*5,000", _app.Host.Run(() => popup._txtCoinsPrize.TextLineRenderer.Text));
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
