using System;
using System.IO;
using Autofac;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StarDiceBonus.View;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/StarDiceBonus in the signed-in program: "BRITEVEX.StarDiceBonus"/PlayStarDiceBonus rolls the dice at the
    /// server (the legacy dice calls, or the time bonuses' settings and roll when the player has their migration), shows
    /// the dice scene with the roll, and the collect button collects the win at the server, whose balance the player
    /// then has; the request is answered once the bonus ends.
    /// </summary>
    [Collection("App")]
    public sealed class StarDiceBonusTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "star-dice-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public StarDiceBonusTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            _app = TestApp.Start();
        }

        private ContainerNode Screen => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>Signs in with the features, asks for the bonus (the request named), collects what the scene shows; gives the scene's win.</summary>
        private string PlayAndCollect(string request, params GameFeatureString[] features) => PlayAndCollect(request, false, features);

        /// <summary>As above; with share, the player ticks the share check box before collecting (the bonus then ends with the share).</summary>
        private string PlayAndCollect(string request, bool share, params GameFeatureString[] features)
        {
            _session = FeatureLogin.LogIn(_app, _server, features).GetAwaiter().GetResult();
            System.Threading.Tasks.Task<UnitSerializable> answer = null;
            FeatureLogin.WaitUntil(() =>
            {
                if (answer == null || answer.IsFaulted)
                    answer = _app.Host.Run(() => _session.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("BRITEVEX.StarDiceBonus", request, UnitSerializable.Nothing).Task);
                return !answer.IsFaulted;
            });

            StarDiceBonusScene scene = null;
            FeatureLogin.WaitUntil(() => (scene = _app.Host.Run(() => FeatureLogin.Find<StarDiceBonusScene>(Screen))) != null);
            var win = _app.Host.Run(() => scene._winTxt.TextLineRenderer.Text);
            Assert.False(answer.IsCompleted);

            if (share)
                _app.Host.Run(() => scene._shareChbx.Tap());
            _app.Host.Run(() => scene._collectBtn.Tap());
            // A share ends once the player's network's post dialog is closed, which no test does here.
            if (!share)
                FeatureLogin.WaitUntil(() => answer.IsCompleted);
            return win;
        }

        [Fact]
        public void TheDiceRolledAtTheServerAreShownAndTheirWinCollected()
        {
            _server.Store("star_dice_bonus/spin", "{\"winIndex\":4,\"winMultiplier\":4,\"jokerMultiplier\":2,\"baseAmount\":1000,\"totalAmount\":4000}");
            _server.Store("star_dice_bonus/collect", "{\"bonusValue\":4000,\"balance\":54000}");

            Assert.Equal("4,000", PlayAndCollect("PlayStarDiceBonus"));

            Assert.Single(_server.RequestsTo("star_dice_bonus/spin"));
            Assert.Single(_server.RequestsTo("star_dice_bonus/collect"));
            Assert.Equal(54000, _session.Resolve<IBalanceProvider>().Balance.RealBalance);
        }

        [Fact]
        public void AWinCollectedWithTheShareBoxTickedIsSharedWithItsAmount()
        {
            _server.Store("star_dice_bonus/spin", "{\"winIndex\":4,\"winMultiplier\":4,\"jokerMultiplier\":2,\"baseAmount\":1000,\"totalAmount\":4000}");
            _server.Store("star_dice_bonus/collect", "{\"bonusValue\":4000,\"balance\":54000}");
            var shared = new System.Collections.Concurrent.ConcurrentQueue<BRITEVEX.Sharing.API.Command.ShareParams>();
            using var subscription = _app.Resolve<IEventBusService>().Subscribe<EventBus.Extensions.RemoteApi.GuidableObject<EventBus.Extensions.RemoteApi.PayloadWithFactory>>(
                "BRITEVEX.Sharing", "Share", r => shared.Enqueue((BRITEVEX.Sharing.API.Command.ShareParams)r.Payload.PayLoad));

            PlayAndCollect("PlayStarDiceBonus", true);

            FeatureLogin.WaitUntil(() => !shared.IsEmpty);
            Assert.Single(_server.RequestsTo("star_dice_bonus/collect"));
            var sharing = Assert.IsAssignableFrom<BRITEVEX.Sharing.API.Model.Social.ISocialSharingContentProvider>(Assert.Single(shared).Sharing);
            Assert.Equal("4,000", sharing.AsSocialSharing().UrlParameters["amount"]);
        }

        [Fact]
        public void WithTheTimeBonusesTheRollAndItsBonusComeFromThem()
        {
            _server.Store("time_bonuses/StarDiceBonus/settings", "{\"jokerMultiplier\":3}");
            _server.Store("time_bonuses/StarDiceBonus/process", "{\"bonusId\":\"b-1\",\"winIndex\":2,\"winMultiplier\":2,\"baseAmount\":500,\"totalAmount\":1000}");
            _server.Store("user_bonuses/b-1/collect", "{\"balance\":31000,\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":\"Coins\",\"skuData\":{\"amount\":1000}}}]}");

            Assert.Equal("1,000", PlayAndCollect("PlayStarDiceBonus", GameFeatureString.TimeBonusesApiMigration));

            Assert.Single(_server.RequestsTo("user_bonuses/b-1/collect"));
            Assert.Empty(_server.RequestsTo("star_dice_bonus/spin"));
            Assert.Equal(31000, _session.Resolve<IBalanceProvider>().Balance.RealBalance);
        }

        /// <summary>When the dice art cannot be downloaded, the roll is told in a popup whose collect button collects the win with
        /// the legacy dice call, whose balance the player then has.</summary>
        [Fact]
        public void WithoutTheDiceArtThePopupOfTheRollCollectsItsWin()
        {
            _server.Store("star_dice_bonus/spin", "{\"winIndex\":4,\"winMultiplier\":4,\"jokerMultiplier\":2,\"baseAmount\":1000,\"totalAmount\":4000}");
            _server.Store("star_dice_bonus/collect", "{\"bonusValue\":4000,\"balance\":54000}");
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            ((BRITEVEX.RemoteResourcesExtensions.Assets.RemoteAssetsHandler)_app.Resolve<BRITEVEX.RemoteResourcesExtensions.Assets.IRemoteAssetsHandler>())
                .FailDownload("dice_bonus");
            System.Threading.Tasks.Task<UnitSerializable> answer = null;
            FeatureLogin.WaitUntil(() =>
            {
                if (answer == null || answer.IsFaulted)
                    answer = _app.Host.Run(() => _session.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("BRITEVEX.StarDiceBonus", "PlayStarDiceBonus", UnitSerializable.Nothing).Task);
                return !answer.IsFaulted;
            });

            BRITEVEX.CommonViews.Popups.GenericPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.CommonViews.Popups.GenericPopup>(Screen))) != null);
            _app.Host.Run(() => popup.ButtonOk.Tap());

            FeatureLogin.WaitUntil(() => answer.IsCompleted);
            Assert.Single(_server.RequestsTo("star_dice_bonus/collect"));
            Assert.Equal(54000, _session.Resolve<IBalanceProvider>().Balance.RealBalance);
        }

        [Fact]
        public void TheFakeBonusRollsAndCollectsItsDiceWithoutTheServer()
        {
            var win = PlayAndCollect("PlayFakeStarDiceBonus");

            // A face of one to six times the fake's base of 100.
            Assert.Contains(win, new[] { "100", "200", "300", "400", "500", "600" });
            Assert.Empty(_server.RequestsTo("star_dice_bonus/spin"));
            Assert.Empty(_server.RequestsTo("star_dice_bonus/collect"));
        }

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
