using System;
using System.IO;
using System.Linq;
using System.Web;
using Android.BillingClient.Api;
using Autofac;
using DynamicConfig;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SilverLion.View.AdditionalResources;
using BRITEVEX.SilverLion.View.Game;
using BRITEVEX.SilverLion.View.Popup;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/SilverLion in the signed-in program (feature "tapping-game.silver-lion"): a lion tap game bonus the player's
    /// bonuses bring is offered in its popup; the player takes it, so the bonus is collected and the round is asked of
    /// the taps game service for the bonus's game; a player who closes the offer collects nothing; the lion tapped within the
    /// round's time ends the round with its taps at the service, and its win shown is collected; a premium round the recovery names is played again on its
    /// premium board; a premium round offered between the rounds is played once bought in the store, and not when the store's
    /// purchase is cancelled and the service has it unbought.
    /// </summary>
    [Collection("App")]
    public sealed class SilverLionTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "silverlion-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public SilverLionTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _server.Store("user_bonuses/sl-1/collect", "{\"skuUnitResults\":[]}");
            _server.Store("taps_game/play", "{}");
            _app = TestApp.Start();
        }

        private void LogIn() => _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.SilverLionV2).GetAwaiter().GetResult();

        /// <summary>The player's bonuses, read at the sign-in, bring a tap game bonus; its offer popup, once shown.</summary>
        private TriggerSilverLionGamePopup Offered()
        {
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"sl-1\",\"bonusType\":\"SilverLionTapGameV2\",\"bonusInfo\":{\"guid\":\"game-7\"}}]}");
            LogIn();
            var root = ((ViewContext)_app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext)).View;
            TriggerSilverLionGamePopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<TriggerSilverLionGamePopup>(root))) != null);
            return popup;
        }

        [Fact]
        public void ATriggeredRoundIsOfferedAndTakingItCollectsTheBonusAndPlaysItsGame()
        {
            var popup = Offered();

            _app.Host.Run(() => popup._btn_start.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("taps_game/play").Count == 1);
            Assert.Single(_server.RequestsTo("user_bonuses/sl-1/collect"));
            Assert.Equal("game-7", HttpUtility.ParseQueryString(_server.RequestsTo("taps_game/play").Single().Body)["gameId"]);
        }

        [Fact]
        public void AnOfferClosedCollectsNothingAndPlaysNothing()
        {
            var popup = Offered();

            _app.Host.Run(() => popup._btn_close.Tap());

            _app.Host.Idle(500);
            Assert.Empty(_server.RequestsTo("user_bonuses/sl-1/collect"));
            Assert.Empty(_server.RequestsTo("taps_game/play"));
        }

        [Fact]
        public void AnOfferTakenWhoseBonusTheServerFailsToCollectEndsTheGameWithoutPlayingIt()
        {
            _server.Enqueue("user_bonuses/sl-1/collect", 500, "{\"code\":\"500\",\"message\":\"Internal error\"}");
            var popup = Offered();
            var closed = false;
            using var subscription = _session.Resolve<EventBus.IEventBusService>().SubscribeDeserializableData<EventBus.Events.Data.UnitSerializable>(
                "BRITEVEX.SilverLion", "SilverLionTapGameClosed", _ => closed = true);

            _app.Host.Run(() => popup._btn_start.Tap());

            // The game ends, leaving the screen to the flows after it.
            FeatureLogin.WaitUntil(() => closed);
            Assert.Single(_server.RequestsTo("user_bonuses/sl-1/collect"));
            Assert.Empty(_server.RequestsTo("taps_game/play"));
        }

        /// <summary>A round of the taps service: a second long, one tap's coins queued, a coin SKU on the side spheres.</summary>
        private const string Round = "{\"TapInfos\":[{\"TapId\":0,\"TapRewards\":[{\"Type\":\"COINS\",\"Value\":{\"value\":100}}]}],\"Duration\":1,\"Jackpot\":1000," +
            "\"InitTiles\":{\"Left\":[1],\"Center\":[],\"Right\":[2]},\"PrasBenefits\":{\"ExtraTime\":0}," +
            "\"SkuRewards\":{\"Left\":[{\"skuId\":0,\"skuData\":{\"amount\":500}}],\"Right\":[{\"skuId\":0,\"skuData\":{\"amount\":700}}]}}";

        [Fact]
        public void TheLionTappedWithinTheRoundsTimeIsCountedAndTheTapsSentWithTheRoundsEndWhoseWinIsShownAndCollected()
        {
            _server.Store("taps_game/play", Round);
            const string skus = "{\"Left\":[{\"skuId\":0,\"skuData\":{\"amount\":500}}],\"Center\":[],\"Right\":[{\"skuId\":0,\"skuData\":{\"amount\":700}}]}";
            _server.Store("taps_game/finish", "{\"Coins\":1200,\"SkuRewards\":" + skus + ",\"PremiumRoundInfo\":{\"Jackpot\":2000,\"SkuRewards\":" + skus +
                ",\"Tiles\":{\"Left\":[1],\"Center\":[],\"Right\":[2]},\"CoinsUpTo\":9000}}");
            var popup = Offered();
            var flown = new System.Collections.Concurrent.ConcurrentQueue<double>();
            using var coins = _session.Resolve<EventBus.IEventBusService>().Subscribe<BRITEVEX.CoinsFlyAnimation.Api.Settings.CoinsFlyFixedAnimationParameters>(
                "BRITEVEX.Arena:Coins", "StartCoinsAnimation", p => flown.Enqueue(p.CoinsDecreaseDelta));
            _app.Host.Run(() => popup._btn_start.Tap());
            var root = ((ViewContext)_app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext)).View;
            SilverLionTapGameView game = null;
            FeatureLogin.WaitUntil(() => (game = _app.Host.Run(() => FeatureLogin.Find<SilverLionTapGameView>(root))) != null);

            // The scene's intro ends in its in-game state; the first hit starts the round, the next are its taps.
            _app.Host.Run(() => game._silverlion.PostStateMachineEvent("InGame"));
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => { if (!game._btn_hit.Disabled) game._btn_hit.Tap(); });
                return _server.RequestsTo("taps_game/finish").Count > 0;
            });

            var finish = HttpUtility.ParseQueryString(_server.RequestsTo("taps_game/finish").Single().Body);
            Assert.Equal(("game-7", "FREEMIUM"), (finish["gameId"], finish["type"]));
            Assert.True(int.Parse(finish["taps"]) > 0);

            // The lion's finish animation reaches its congratulations mark; the round's win is collected and flown.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
            {
                SF.Common.UI.EventFilter.SceneEvents.Raise(game._silverlion, "showCongratulationPopups");
                return game._txt_popups.StateMachine.ActiveState.Id == "congratulations";
            }));
            _app.Host.Run(() => game._collectBtn.Tap());
            FeatureLogin.WaitUntil(() => !flown.IsEmpty);
            Assert.Equal(1200d, Assert.Single(flown));
        }

        [Fact]
        public void APremiumRoundTheRecoveryNamesIsPlayedAgainOnItsPremiumBoardOnceTheInAppsAreShown()
        {
            _server.Store("taps_game/play", Round);
            LogIn();
            var bus = _session.Resolve<EventBus.IEventBusService>();

            // The taps service's recovery notice names the premium round; the in-apps shown after login start it.
            var pushes = 0;
            FeatureLogin.WaitUntil(() =>
            {
                if (pushes++ % 20 == 0)
                {
                    _server.Push("messaging", "{\"id\":\"r" + pushes + "\",\"type\":\"tapsGameRecovery\",\"payload\":{\"ExistingGames\":[{\"Id\":\"game-9\",\"RecoveryType\":\"PLAY_PREMIUM\"}]}}");
                    _app.Host.Run(() => bus.Publish("InApps", "InAppsShown", true));
                }
                return _server.RequestsTo("taps_game/play").Count > 0;
            }, 20000);

            var play = HttpUtility.ParseQueryString(_server.RequestsTo("taps_game/play").Single().Body);
            Assert.Equal(("game-9", "PREMIUM"), (play["gameId"], play["type"]));
            Assert.Empty(_server.RequestsTo("user_bonuses/sl-1/collect"));
            var root = ((ViewContext)_app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext)).View;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<SilverLionTapGameView>(root)?.FindByType<SilverLionTapGamePremiumBgView>().Any()) == true);
        }

        /// <summary>
        /// The taps service's recovery names a game between its rounds: the freemium round's win restored is collected and the
        /// premium round offered at its payment page's price.
        /// </summary>
        private SilverLionTapGameView PremiumOffered()
        {
            PlayBillingStandIn.Reset();
            PlayBillingStandIn.AddProduct("lion_premium", "inapp", "$2.99", "USD");
            _server.Store("payment_pages/SilverLionPremiumRound", "{\"pageId\":4,\"options\":[{\"optionId\":1,\"pageAttributeId\":61," +
                "\"mobileProductName\":\"lion_premium\",\"cost\":2.99,\"currencyId\":0}]}");
            _server.Store("transaction/create", "{\"result\":\"OK\",\"transactionId\":\"tx-4\"}");
            _server.Store("purchase/verify", "{\"result\":\"OK\"}");
            const string skus = "{\"Left\":[{\"skuId\":0,\"skuData\":{\"amount\":500}}],\"Right\":[{\"skuId\":0,\"skuData\":{\"amount\":700}}]}";
            const string tiles = "{\"Left\":[1],\"Center\":[],\"Right\":[2]}";
            var transition = "{\"RoundRewards\":{\"Coins\":500,\"SkuRewards\":" + skus + ",\"Tiles\":" + tiles + "}," +
                "\"PremiumRoundInfo\":{\"Jackpot\":2000,\"SkuRewards\":" + skus + ",\"Tiles\":" + tiles + ",\"CoinsUpTo\":9000}}";
            LogIn();
            var bus = _session.Resolve<EventBus.IEventBusService>();
            var root = ((ViewContext)_app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext)).View;
            SilverLionTapGameView game = null;
            var pushes = 0;
            FeatureLogin.WaitUntil(() =>
            {
                if (pushes++ % 20 == 0)
                {
                    _server.Push("messaging", "{\"id\":\"t" + pushes + "\",\"type\":\"tapsGameRecovery\",\"payload\":{\"ExistingGames\":[{\"Id\":\"game-9\"," +
                        "\"RecoveryType\":\"TRANSITION\",\"TransitionInfo\":" + transition + "}]}}");
                    _app.Host.Run(() => bus.Publish("InApps", "InAppsShown", true));
                }
                return (game = _app.Host.Run(() => FeatureLogin.Find<SilverLionTapGameView>(root))) != null;
            }, 20000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => { if (!game._collectBtn.Disabled) game._collectBtn.Tap(); });
                return _app.Host.Run(() => game._txt_price_benefits.TextRenderer.Text) == "$2.99";
            });
            return game;
        }

        [Fact]
        public void APremiumRoundBoughtBetweenTheRoundsIsPaidInTheStoreAndThenPlayed()
        {
            _server.Store("taps_game/play", Round);
            var game = PremiumOffered();

            PlayBillingStandIn.PayNextPurchase();
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => { if (!game._buyBtn.Disabled) game._buyBtn.Tap(); });
                return _server.RequestsTo("taps_game/play").Count > 0;
            });

            var create = HttpUtility.ParseQueryString(_server.RequestsTo("transaction/create").Single().Body);
            Assert.Equal(("PremiumTapGame", "61", "game-9"), (create["payment_type"], create["page_attribute_id"], create["gameId"]));
            Assert.Single(_server.RequestsTo("purchase/verify"));
            var play = HttpUtility.ParseQueryString(_server.RequestsTo("taps_game/play").Single().Body);
            Assert.Equal(("game-9", "PREMIUM"), (play["gameId"], play["type"]));
        }

        [Fact]
        public void APremiumRoundWhoseStorePurchaseIsCancelledIsNotPlayedUnlessTheServerHasItBought()
        {
            _server.Store("taps_game/preview", "[{\"Id\":\"game-9\",\"BuyPremium\":false}]");
            var game = PremiumOffered();

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => { if (!game._buyBtn.Disabled) game._buyBtn.Tap(); });
                return _server.RequestsTo("taps_game/preview").Count > 0;
            });
            _app.Host.Idle(500);
            Assert.Empty(_server.RequestsTo("purchase/verify"));
            Assert.Empty(_server.RequestsTo("taps_game/play"));
            // The offer stays: its buy button is given back for another try.
            Assert.False(_app.Host.Run(() => game._buyBtn.Disabled));
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
