using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.FeatureOffer;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.Payments.API.Contracts.Command;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.PaymentPageFacelift.API.Command;
using BRITEVEX.PaymentPageFacelift.Contracts;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.Contracts;
using BRITEVEX.SecondCurrency.View;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's second currency (gems) in the started program, for a player whose segment has SlotoBucks: the balance
    /// read from the internal purchase service shows in the top panel's container, follows the balance pushes and opens
    /// the gems page on a tap; gems are spent through the payment system, a short balance triggers the run-out offer and
    /// the purchase is tried again once the offer has topped the balance up; the balance is answered over the bus.
    /// </summary>
    [Collection("App")]
    public sealed class SecondCurrencyTests : IDisposable
    {
        /// <summary>
        /// The internal purchase service's paths; both the stored answers and the recorded requests
        /// are looked up by these.
        /// </summary>
        private const string Balances = "ips/v2/balances";
        private const string Purchase = "ips/v2/purchase";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "second-currency-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SecondCurrencyTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Stored before the app starts and the session logs in, so the first balance read
            // already finds 150 gems.
            _server.Store(Balances, "{\"balances\":[{\"currencyId\":2,\"balance\":150}]}");
            _app = TestApp.Start();
            // Blocks on the async login because a constructor cannot await it.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.SlotoBucks }).GetAwaiter().GetResult();
        }

        [Fact]
        public void ShowsTheGemBalanceInTheTopPanelFollowsItsPushesAndOpensTheGemsPage()
        {
            // Stands in for the top panel: an empty container is announced on TopPanelInitialized
            // under the "SecondCurrencyModule" key, and the module is expected to add its balance
            // view as a child of it.
            var container = _app.Host.Run(() => new ContainerNode(_app.Game));
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Arena:TopPanel", "TopPanelInitialized",
                new Dictionary<string, ContainerNode> { ["SecondCurrencyModule"] = container }));

            SecondCurrencyBalanceView view = null;
            // The assignment inside the condition keeps the view once it appears, so the later
            // waits can read its text.
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() => container.Children.OfType<SecondCurrencyBalanceView>().FirstOrDefault())) != null);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => view._txtGemsBalance.TextLineRenderer.Text) == "150");

            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"ips.balance.update\",\"payload\":" +
                "{\"delta\":20,\"newBalance\":170,\"timestamp\":1000,\"currencyId\":2,\"eventType\":\"PURCHASE\"}}");
            // The view's text follows the pushed newBalance of 170 without another balance read.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => view._txtGemsBalance.TextLineRenderer.Text) == "170");

            // The payment page has a gems card, so the gems page is asked of the store, on its gems tab.
            _server.Store("payment_pages/PaymentPageV2", "{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Gems\",\"options\":" +
                "[{\"optionId\":1,\"mainBenefits\":[{\"skuId\":" + (int)SF.Common.Model.SkuId.Gems + "}]}]}]}]}");
            // Filled from the request handler, which may run off the test thread, so every read
            // and write takes the list's lock.
            var opened = new List<SlotoStoreParameters>();
            // Stands in for the store: each OpenSlotoStore request is recorded and answered with
            // an empty result; disposing the subscription after the one call keeps it from
            // reaching later tests.
            using (_app.Resolve<IEventBusService>().SubscribeRequest<SlotoStoreParameters, PaymentPageResult>("BRITEVEX.SlotoStore", "OpenSlotoStore",
                       (parameters, cts) => { lock (opened) opened.Add(parameters); return Task.FromResult(new PaymentPageResult()); }))
            {
                _app.Host.Run(() => view._gemsIndication.Tap());
                FeatureLogin.WaitUntil(() => { lock (opened) return opened.Count == 1; });
            }
            // The enums are compared as integers because the parameters carry them as int values.
            Assert.Equal(((int)TransactionSourceType.GemIndicator, (int)PaymentPageTabs.Gems), (opened[0].TransactionSourceTypeValue, opened[0].PaymentPageTabsValue));
        }

        /// <summary>A balance push of the same balance with a newer timestamp, then an older push (sent earlier, arriving
        /// late) of another balance: the older one is not taken.</summary>
        [Fact]
        public void AnOlderBalancePushArrivingAfterANewerOneOfTheSameBalanceIsNotTaken()
        {
            var balance = _session.Resolve<ISecondCurrencyBalanceService>();
            FeatureLogin.WaitUntil(() => balance.GetCurrencyBalance(CurrencyId.Gems) == 150);
            var changes = new System.Collections.Concurrent.ConcurrentQueue<double>();
            // Subscribed only after 150 is read, so the first load is not in the recorded changes;
            // a ConcurrentQueue because pushes may raise the event off the test thread.
            balance.OnBalanceChanged += (value, currency, type) => changes.Enqueue(value);

            // Trace: m1 (170 at 1000) changes 150 to 170; m2 (170 at 3000) changes nothing but is
            // the newest push; m3 (160 at 2000) is older than 3000 and is dropped; m4 (190 at
            // 4000) is taken, so the changes are exactly 170 then 190.
            foreach (var (id, balanceAfter, timestamp) in new[] { ("m1", 170, 1000), ("m2", 170, 3000), ("m3", 160, 2000), ("m4", 190, 4000) })
                _server.Push("messaging", "{\"id\":\"" + id + "\",\"type\":\"ips.balance.update\",\"payload\":" +
                    "{\"delta\":10,\"newBalance\":" + balanceAfter + ",\"timestamp\":" + timestamp + ",\"currencyId\":2,\"eventType\":\"PURCHASE\"}}");

            FeatureLogin.WaitUntil(() => balance.GetCurrencyBalance(CurrencyId.Gems) == 190);
            Assert.Equal(new[] { 170d, 190d }, changes.ToArray());
        }

        [Fact]
        public async Task SpendsGemsAndAfterARunOutOfferTopsTheBalanceUpTriesTheShortPurchaseOnceMore()
        {
            var balance = _session.Resolve<ISecondCurrencyBalanceService>();
            FeatureLogin.WaitUntil(() => balance.GetCurrencyBalance(CurrencyId.Gems) == 150);
            // The purchase path answers success with a balance; without a stored answer the
            // purchase request would not succeed.
            _server.Store(Purchase, "{\"currencyId\":2,\"balance\":50}");
            var paymentSystem = _session.Resolve<ISecondCurrencyPaymentSystem>();
            var viewContext = _app.Resolve<IObservableMachineViewContext>().ViewContext;

            // The third argument is checked against the balance: 100 is within 150, so the
            // purchase goes to the server, while 151 in the short-balance test does not.
            var bought = await _app.Host.Run(() => paymentSystem.BuyInViewContext(viewContext, 77, 100, 5, CurrencyId.Gems));

            Assert.Equal(SecondCurrencySpendingResultType.Success, bought);
            // The second argument, 77, reaches the purchase body as page_attribute_id.
            Assert.Contains("page_attribute_id=77", Assert.Single(_server.RequestsTo(Purchase)).Body);

            // The player runs out: the offer is bought (the test's handler of it tops the balance up by a push), and the purchase is tried again.
            var offers = new FeatureOfferTriggers(_session.Resolve<IFeatureOfferService>());
            // The handler does not finish until the service reads the pushed 400, so by the time
            // it returns the balance covers the 200 of the retried purchase.
            offers.TriggerFired += async data =>
            {
                _server.Push("messaging", "{\"id\":\"m2\",\"type\":\"ips.balance.update\",\"payload\":" +
                    "{\"delta\":250,\"newBalance\":400,\"timestamp\":2000,\"currencyId\":2,\"eventType\":\"PURCHASE\"}}");
                while (balance.GetCurrencyBalance(CurrencyId.Gems) != 400)
                    await Task.Delay(10);
            };

            // 200 exceeds the balance, so the run-out offer fires; resumePurchaseAfterRoog asks
            // for the purchase to be tried again once the offer is done.
            var retried = await _app.Host.Run(() => paymentSystem.BuyInViewContext(viewContext, 78, 200, 5, CurrencyId.Gems,
                resumePurchaseAfterRoog: true));

            Assert.Equal(SecondCurrencySpendingResultType.Success, retried);
            var offer = Assert.IsType<FeatureOfferSecondCurrencyData>(Assert.Single(offers.Triggered));
            Assert.Equal(FeatureOfferType.GemsPackRunOut, offer.Type);
            Assert.Equal(50, offer.NeededAmount);
            // Two purchase requests: the first buy and the retried one.
            Assert.Equal(2, _server.RequestsTo(Purchase).Count);
        }

        [Fact]
        public async Task AShortBalanceWithoutTheOfferBuysNothing()
        {
            var balance = _session.Resolve<ISecondCurrencyBalanceService>();
            FeatureLogin.WaitUntil(() => balance.GetCurrencyBalance(CurrencyId.Gems) == 150);
            var viewContext = _app.Resolve<IObservableMachineViewContext>().ViewContext;
            var offers = new FeatureOfferTriggers(_session.Resolve<IFeatureOfferService>());

            // 151 is one gem more than the 150 balance, and openPaymentPageIfNotEnoughGems false
            // keeps the purchase from opening any page.
            var result = await _app.Host.Run(() => _session.Resolve<ISecondCurrencyPaymentSystem>()
                .BuyInViewContext(viewContext, 77, 151, 5, CurrencyId.Gems, openPaymentPageIfNotEnoughGems: false));

            Assert.Equal(SecondCurrencySpendingResultType.NotEnoughBalance, result);
            // A short balance is decided before any request: nothing reaches the purchase path and
            // no offer fires.
            Assert.Empty(_server.RequestsTo(Purchase));
            Assert.Empty(offers.Triggered);
        }

        [Fact]
        public async Task AnswersTheBalanceOverTheBus()
        {
            var balance = _session.Resolve<ISecondCurrencyBalanceService>();
            FeatureLogin.WaitUntil(() => balance.GetCurrencyBalance(CurrencyId.Gems) == 150);

            // The bus request names the currency by its integer id 2, the same id the stored
            // balances use for gems.
            var answer = await _app.Resolve<IEventBusService>().PublishRequestSafe<CurrencyBalanceDto>("BRITEVEX.SecondCurrency",
                "GetCurrencyBalance", new GetCurrencyBalanceArgsDto { CurrencyId = 2 }, CancellationToken.None);

            Assert.Equal(150, answer.Balance);
        }

        [Fact]
        public async Task TheFlyAnimationCountsUpToTheRefreshedBalanceAndLeaves()
        {
            var balance = _session.Resolve<ISecondCurrencyBalanceService>();
            FeatureLogin.WaitUntil(() => balance.GetCurrencyBalance(CurrencyId.Gems) == 150);
            // Stored only after 150 was read, so 180 can only come from a fresh balance read
            // during the animation.
            _server.Store(Balances, "{\"balances\":[{\"currencyId\":2,\"balance\":180}]}");
            var placeholder = _app.Host.Run(() => new ContainerNode(_app.Game));
            SecondCurrencyBalanceView shown = null;
            // Started but not awaited here, so the view can be seen in the placeholder while the
            // animation runs.
            var animation = _app.Host.Run(() => _session.Resolve<ISecondCurrencyFlyAnimationCommand>().Execute(placeholder, 30, CancellationToken.None));

            FeatureLogin.WaitUntil(() => (shown = _app.Host.Run(() => placeholder.Children.OfType<SecondCurrencyBalanceView>().FirstOrDefault())) != null);
            await animation;

            Assert.Equal("180", _app.Host.Run(() => shown._txtGemsBalance.TextLineRenderer.Text));
            // Once the animation completes the view has been taken out of the placeholder again.
            Assert.Empty(_app.Host.Run(() => placeholder.Children.ToList()));
            Assert.Equal(180, balance.GetCurrencyBalance(CurrencyId.Gems));
        }

        public void Dispose()
        {
            // The session is disposed on the host's thread, before the app it was built in.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // A failure to delete the temporary root is ignored so cleanup cannot fail a test that
            // passed.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
