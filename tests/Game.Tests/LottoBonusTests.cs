using System;
using System.IO;
using System.Linq;
using Android.BillingClient.Api;
using Autofac;
using BRITEVEX.LottoBonus.View;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/LottoBonus in the signed-in program: "BRITEVEX.LottoBonus"/PlayLottoBonusFree opens the free lotto draw with
    /// the time bonuses' balls and special bonus, the shuffle button draws at the server, and the collect button collects
    /// the draw's bonus at the server; the request is answered once the draw ends (after the premium draw, when it is on).
    /// </summary>
    [Collection("App")]
    public sealed class LottoBonusTests : IDisposable
    {
        /// <summary>
        /// A fresh directory name for each test instance, from the Guid's 32-digit N format;
        /// Dispose deletes the tree.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "lotto-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Set only by DrawAndCollectTheFreeDraw, so it stays null until sign-in, and Dispose
        /// checks for that.
        /// </summary>
        private ILifetimeScope _session;

        public LottoBonusTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Stored before the app starts, so a request for the user bonus list gets an empty
            // list rather than a 404.
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            _app = TestApp.Start();
        }

        /// <summary>
        /// The root view context's container node, which the Find calls search for the draw screens
        /// and their buttons.
        /// </summary>
        private ContainerNode Screen => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>
        /// The free draw asked for on the bus (with the time bonuses' 20 balls and special bonus), drawn at the server and its
        /// bonus collected; the request's answer.
        /// </summary>
        private System.Threading.Tasks.Task<UnitSerializable> DrawAndCollectTheFreeDraw(params GameFeature[] segments)
        {
            // Twenty balls with ids 1 to 20, colorId i % 4 and multiplier i; ball 5, for example,
            // is id 5, colorId 1, multiplier 5.
            var balls = string.Join(",", Enumerable.Range(1, 20).Select(i => $"{{\"id\":{i},\"colorId\":{i % 4},\"multiplier\":{i}}}"));
            _server.Store("time_bonuses/LottoBonusFree/settings", "{\"balls\":[" + balls + "],\"winBallsCount\":1,\"trsMultiplier\":0}");
            _server.Store("time_bonuses/RoyalSpecialBonus/settings", "{\"bonusWinValue\":3000,\"clubMultiplier\":1,\"prasMultiplier\":1}");
            // The draw's bonusId lotto-1 is the id in the collect path stored next, so the collect
            // reply is reached only if the feature uses the id the draw returned.
            _server.Store("time_bonuses/LottoBonusFree/process", "{\"bonusId\":\"lotto-1\",\"specialBonusValue\":3000,\"totalBonusWinValue\":5000,\"winIds\":[5]}");
            _server.Store("user_bonuses/lotto-1/collect", "{\"balance\":5000,\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":\"Coins\",\"skuData\":{\"amount\":5000}}}]}");

            // Blocks on the sign-in because this helper is synchronous, passing the test's
            // segments and the facelift feature string.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, segments, GameFeatureString.LottoBonusFacelift).GetAwaiter().GetResult();
            System.Threading.Tasks.Task<UnitSerializable> answer = null;
            // Polls until the request is accepted. A NoSubscribers throw means the feature has not
            // subscribed yet, and a faulted answer is published again on the next poll. A pending
            // answer ends the wait, because it is answered only when the draw ends.
            FeatureLogin.WaitUntil(() =>
            {
                try
                {
                    if (answer == null || answer.IsFaulted)
                        answer = _app.Host.Run(() => _session.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("BRITEVEX.LottoBonus", "PlayLottoBonusFree", new FreeDraw()).Task);
                }
                catch (EventBus.Request.Exceptions.EventBusNoSubscribersException)
                {
                    return false; // the feature's root controller is not started yet
                }
                return !answer.IsFaulted;
            });

            LottoBonusFreeScreen screen = null;
            // Waits for the free draw screen to appear, then taps shuffle; scene access here
            // always goes through the app's host.
            FeatureLogin.WaitUntil(() => (screen = _app.Host.Run(() => FeatureLogin.Find<LottoBonusFreeScreen>(Screen))) != null);
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(screen, "btnShuffle").Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("time_bonuses/LottoBonusFree/process").Any());

            // Taps collect on each poll until the collect request is recorded. The ?. skips the
            // tap while the button is not found, and no further tap is made once the request is
            // seen.
            FeatureLogin.WaitUntil(() =>
            {
                if (!_server.RequestsTo("user_bonuses/lotto-1/collect").Any())
                    _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(screen, "btn_collect")?.Tap());
                return _server.RequestsTo("user_bonuses/lotto-1/collect").Any();
            });
            // Returned without waiting: the free draw test waits for it, and the premium offer
            // test expects it to still be open.
            return answer;
        }

        [Fact]
        public void TheFreeDrawIsDrawnAtTheServerAndItsBonusCollected()
        {
            var answer = DrawAndCollectTheFreeDraw();

            FeatureLogin.WaitUntil(() => answer.IsCompleted);
            // Each server call happens exactly once, even though collect may have been tapped on
            // several polls.
            Assert.Single(_server.RequestsTo("time_bonuses/LottoBonusFree/process"));
            Assert.Single(_server.RequestsTo("user_bonuses/lotto-1/collect"));
            // The reward is credited by the coins flown to the balance.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance) == 5000);
        }

        [Fact]
        public void WithThePremiumDrawOnItsOfferIsShownAfterTheFreeDrawWithItsPaymentPage()
        {
            // Eleven premium balls, built like the free draw's; the payment option has no
            // mobileProductName, and this test never buys.
            var balls = string.Join(",", Enumerable.Range(1, 11).Select(i => $"{{\"id\":{i},\"colorId\":{i % 4},\"multiplier\":{i}}}"));
            _server.Store("time_bonuses/LottoBonusPremium/settings", "{\"balls\":[" + balls + "],\"winBallsCount\":1,\"trsMultiplier\":0}");
            _server.Store("payment_pages/LottoBonus", "{\"pageId\":3,\"options\":[{\"optionId\":1,\"pageAttributeId\":31,\"cost\":4.99,\"currencyId\":0}]}");

            // No in-app message is stored for the trigger asked before the premium draw: the server answers 404 (no messages).
            var answer = DrawAndCollectTheFreeDraw(GameFeature.LottoBonusPremium);

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<LottoBonusPremiumScreen>(Screen)) != null);
            // The premium offer asks for the payment page once and the message trigger once, and
            // the bus request stays open while the offer is shown.
            Assert.Single(_server.RequestsTo("payment_pages/LottoBonus"));
            Assert.Single(_server.RequestsTo("user_messages/trigger"));
            Assert.False(answer.IsCompleted);
        }

        [Fact]
        public void ThePremiumDrawPaidInTheStoreIsShuffledAtTheServerAndItsBonusCollected()
        {
            var balls = string.Join(",", Enumerable.Range(1, 11).Select(i => $"{{\"id\":{i},\"colorId\":{i % 4},\"multiplier\":{i}}}"));
            _server.Store("time_bonuses/LottoBonusPremium/settings", "{\"balls\":[" + balls + "],\"winBallsCount\":1,\"trsMultiplier\":0}");
            PlayBillingStandIn.Reset();
            PlayBillingStandIn.AddProduct("lotto_premium", "inapp", "$4.99", "USD");
            _server.Store("payment_pages/LottoBonus", "{\"pageId\":3,\"options\":[{\"optionId\":1,\"pageAttributeId\":31," +
                "\"mobileProductName\":\"lotto_premium\",\"cost\":4.99,\"currencyId\":0}]}");
            // Transaction creation and purchase verification both answer OK; the premium process
            // and collect then use bonus id lotto-2.
            _server.Store("transaction/create", "{\"result\":\"OK\",\"transactionId\":\"tx-3\"}");
            _server.Store("purchase/verify", "{\"result\":\"OK\"}");
            _server.Store("time_bonuses/LottoBonusPremium/process", "{\"bonusId\":\"lotto-2\",\"specialBonusValue\":3000,\"totalBonusWinValue\":33000,\"winIds\":[11]}");
            _server.Store("user_bonuses/lotto-2/collect", "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":\"Coins\",\"skuData\":{\"amount\":33000}}}]}");
            var answer = DrawAndCollectTheFreeDraw(GameFeature.LottoBonusPremium);
            LottoBonusPremiumScreen premium = null;
            FeatureLogin.WaitUntil(() => (premium = _app.Host.Run(() => FeatureLogin.Find<LottoBonusPremiumScreen>(Screen))) != null);

            // Set before the tap so that the purchase the buy button starts is paid.
            PlayBillingStandIn.PayNextPurchase();
            _app.Host.Run(() => premium._buyBtn.Tap());
            // Once paid, the same button shuffles (the close button goes).
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => premium._closeBtn.Hidden));
            // The second tap on the same button now starts the premium draw at the server.
            _app.Host.Run(() => premium._buyBtn.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("time_bonuses/LottoBonusPremium/process").Any());
            // The drawn ball is in (its win's scene events awaited), then the win collected.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => premium._ball_states.EventFilters.Count) > 0);
            _app.Host.Run(() => premium._btn_collect.Tap());

            FeatureLogin.WaitUntil(() => answer.IsCompleted);
            // The transaction request body is form-encoded; page_attribute_id 31 is the stored
            // option's pageAttributeId.
            var create = System.Web.HttpUtility.ParseQueryString(_server.RequestsTo("transaction/create").Single().Body);
            Assert.Equal(("LottoBonusBalance", "31"), (create["payment_type"], create["page_attribute_id"]));
            Assert.Single(_server.RequestsTo("user_bonuses/lotto-2/collect"));
        }

        /// <summary>A free draw asked for as a caller sends it (not a restored one).</summary>
        private sealed class FreeDraw : IFastSerializable
        {
            public System.Collections.Generic.IDictionary<string, object> Serialize() =>
                new System.Collections.Generic.Dictionary<string, object> { { "IsRestore", false } };
        }

        public void Dispose()
        {
            // The session is disposed through the host, before the app, and only if a test signed
            // in.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Only an IOException while deleting the temp tree is swallowed; other exceptions
            // still surface.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
