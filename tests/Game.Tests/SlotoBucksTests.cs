using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Arena;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoBucks.Contracts;
using BRITEVEX.SlotoBucks.View;
using BRITEVEX.Shared.Common.Model;
using EventBus;
using EventBus.Extensions;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/SlotoBucks in the signed-in program: a payment page asks over the bus whether the player pays with the bonus
    /// currency, and the confirmation popup answers with the player's choice (pay with it, pay in coins, or nothing when
    /// the page goes away); its info button opens the info pages; the payment page's one-time tutorial shows the balance
    /// when the page has an option the player can afford; the inbox's one-time tutorial walks through a bonus currency
    /// gift, its info and the stash.
    /// </summary>
    [Collection("App")]
    public sealed class SlotoBucksTests : IDisposable
    {
        /// <summary>
        /// A fresh directory per test instance, used as the content root and removed in Dispose.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "sloto-bucks-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        /// <summary>
        /// Every request carries this context's id, and every popup is searched for under its View;
        /// disposing it is how a test closes the page.
        /// </summary>
        private readonly ViewContext _paymentPage;

        public SlotoBucksTests()
        {
            // Set before TestApp.Start; Dispose clears them again so later tests in the same
            // collection don't see them.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The feature is enabled both by its enum value and by its string name.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.SlotoBucks }, GameFeatureString.SlotoBucks)
                .GetAwaiter().GetResult();
            // The player's bonus currency balance, as the purchase service pushes it.
            var balance = _session.Resolve<BRITEVEX.SecondCurrency.API.ISecondCurrencyBalanceService>();
            // Currency id 10005 is the one AskToPay asks about, and 120.5 is the balance the
            // popups and tutorial are checked against.
            _server.Push("messaging", "{\"id\":\"b1\",\"type\":\"ips.balance.update\",\"payload\":" +
                "{\"delta\":120.5,\"newBalance\":120.5,\"timestamp\":1000,\"currencyId\":10005,\"eventType\":\"PURCHASE\"}}");
            // Waiting here means no test asks to pay before the balance is known; the tests' costs
            // are chosen on either side of it (100 and 50 below, 121 above).
            FeatureLogin.WaitUntil(() => balance.GetCurrencyBalance(BRITEVEX.Payments.API.Model.CurrencyId.SlotoBucks) == 120.5);
            // The payment page's own view context, as the page makes it when it opens.
            _paymentPage = _app.Host.Run(() => _session.Resolve<ViewContext.Factory>()(new ContainerNode(_app.Game), "PaymentPage"));
        }

        /// <summary>
        /// Returns the request's task without awaiting it, because for an affordable cost the task
        /// stays pending until the popup is answered or the page is closed.
        /// </summary>
        private Task<PurchaseForOptionalCurrencyResult> AskToPay(double cost) =>
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequestSafe<PurchaseForOptionalCurrencyResult>("BRITEVEX.Payments",
                "TryToPurchaseForOptionalCurrency",
                new PurchaseForOptionalCurrencyDto { currencyId = 10005, cost = cost, viewContextId = _paymentPage.Id }));

        /// <summary>
        /// Polls the payment page's view on the host thread until a node of type T appears, and
        /// returns that node.
        /// </summary>
        private T Shown<T>() where T : AbstractNode
        {
            T view = null;
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() => FeatureLogin.Find<T>(_paymentPage.View))) != null);
            return view;
        }

        [Fact]
        public async Task ThePlayerChoosesToPayWithTheBonusCurrencyOrInCoins()
        {
            // Not awaited yet: the answer comes only after the popup button is tapped below.
            var accepting = AskToPay(100);
            var popup = Shown<ConfirmationDialogView>();
            _app.Host.Run(() =>
            {
                // The popup shows the pushed balance and the requested cost.
                Assert.Equal("120.5", popup._txt_balance.TextLineRenderer.Text);
                Assert.Equal("100", popup._txt_slotoBucksOffer.TextLineRenderer.Text);
                popup._btnUseIt.Tap();
            });
            var accepted = await accepting;
            Assert.True(accepted.Accepted);
            Assert.False(accepted.Cancelled);

            // A second request on the same page opens a new popup; choosing to save the currency
            // means paying in coins, so the answer is neither accepted nor cancelled.
            var declining = AskToPay(100);
            popup = Shown<ConfirmationDialogView>();
            _app.Host.Run(() => popup._btnSaveFor.Tap());
            var declined = await declining;
            Assert.False(declined.Accepted);
            Assert.False(declined.Cancelled);
        }

        [Fact]
        public async Task AnOfferDearerThanTheBalanceGoesToCoinsWithNoPopupAndAClosedPageCancels()
        {
            // 121 is 0.5 more than the balance, so the request is answered at once as not accepted
            // and not cancelled, and no popup is made.
            var dear = await AskToPay(121);
            Assert.False(dear.Accepted);
            Assert.False(dear.Cancelled);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ConfirmationDialogView>(_paymentPage.View)));

            var asking = AskToPay(50);
            Shown<ConfirmationDialogView>();
            // Closing the page while its popup waits answers the pending request as cancelled.
            _app.Host.Run(() => _paymentPage.Dispose());
            var cancelled = await asking;
            Assert.True(cancelled.Cancelled);
            Assert.False(cancelled.Accepted);
        }

        [Fact]
        public void ThePopupsInfoButtonOpensTheInfoPages()
        {
            string openedFrom = null;
            // Records where the info pages say they were opened from; the check below expects the
            // confirmation popup.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Subscribe<System.Collections.Generic.IDictionary<string, object>>("BRITEVEX.SlotoBucks",
                "SlotoBucksInfoPageOpened", data => openedFrom = (string)data["openedFrom"]));
            // The request is left pending; only its popup is needed here.
            AskToPay(100);
            var popup = Shown<ConfirmationDialogView>();

            _app.Host.Run(() => popup._infoScreenBtn.Tap());

            var info = Shown<InfoPageView>();
            FeatureLogin.WaitUntil(() => openedFrom == "ConfirmationPopup");
            // The back button closes the info pages, which the next line polls for.
            _app.Host.Run(() => info._btn_backToGame.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<InfoPageView>(_paymentPage.View)) == null);
        }

        [Fact]
        public void ThePaymentPageTutorialShowsTheBalanceOnceWhenAnOptionIsAffordable()
        {
            var asked = 0;
            // The test answers the page's question itself: currency 10005 has an option at a
            // minimum of 80, which the 120.5 balance covers, so the tutorial has reason to show.
            // Each request is counted.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().SubscribeRequest<IsAnyOptionForOptionalCurrencyDto, IsAnyOptionForOptionalCurrencyResult>(
                "BRITEVEX.PaymentPage", "IsAnyOptionForOptionalCurrency", (dto, _) =>
                {
                    asked++;
                    return Task.FromResult(new IsAnyOptionForOptionalCurrencyResult
                        { Result = dto.currencyId == 10005, MinPrice = 80, MinCost = 80, viewContextId = _paymentPage.Id });
                }));

            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.PaymentPage", "PaymentPageWasOpened"));

            var tutorial = Shown<OnboardingPaymentPageView>();
            // Commas are stripped so a number shown with group separators still compares equal to
            // 120.5.
            _app.Host.Run(() => Assert.Equal("120.5", tutorial._txt_balance.TextLineRenderer.Text.Replace(",", "")));
            // The popup's entry animation reaches its shown state (the placeholder scene has none to play); then the
            // player touches the screen away from the tooltip: the tutorial closes, and it is not shown again.
            _app.Host.Run(() =>
            {
                tutorial._popup.PostStateMachineEvent("show");
            });
            // Gives the state change time to take effect before the touch.
            _app.Host.Idle(100);
            _app.Host.Run(() =>
            {
                // Each root event filter receives an UpEvent, as when a touch ends away from the
                // tooltip; the filters are copied first so the loop is not walking the live list.
                foreach (var filter in _app.Resolve<Navigator>().Root.EventFilters.ToList())
                    filter.Handle(new UpEvent());
            });
            // The tutorial closes on that touch.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<OnboardingPaymentPageView>(_paymentPage.View)) == null);
            // The page opens a second time, and the tutorial must not come back.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.PaymentPage", "PaymentPageWasOpened"));
            _app.Host.Idle(300);
            // Three requests are expected across the two openings.
            Assert.Equal(3, asked);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<OnboardingPaymentPageView>(_paymentPage.View)));
        }

        [Fact]
        public void TheInboxTutorialWalksThroughTheGiftInfoAndStashOnce()
        {
            // A gift carrying the bonus currency waits in the player's inbox.
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"g-1\",\"skuUnits\":[{\"skuId\":200031,\"skuData\":{\"amount\":25}}]}]}");
            // The refresh loads the stored gift before the inbox is opened, so the tutorial has a
            // gift to point at.
            _session.Resolve<BRITEVEX.UserBonuses.API.IUserBonusService>().Refresh().GetAwaiter().GetResult();
            // The inbox is reported as opened in the payment page's context, so the tutorial is
            // found under that page's view.
            var inbox = new System.Collections.Generic.Dictionary<string, object> { ["PageName"] = "Inbox", ["ViewContextId"] = _paymentPage.Id };
            var shownOnce = 0;
            _app.Host.Run(() => _app.Resolve<IEventBusService>().SubscribeSimple("BRITEVEX.SlotoBucks", "MainOnboardingShown", () => shownOnce++));

            // The walkthrough goes from the gift tooltip (tap collect all), to the popup tooltip
            // (close it), to the stash tooltip (tap the stash).
            Publish(inbox);
            var tutorial = Shown<OnboardingView>();
            _app.Host.Run(() => Assert.True(tutorial._tutorialTooltips.IsInState("ShowGCPTooltip")));
            _app.Host.Run(() => tutorial._shadowMobbtnGCPCollectAll.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => tutorial._tutorialTooltips.IsInState("ShowPopupTooltip")));
            _app.Host.Run(() => tutorial._btnClose.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => tutorial._tutorialTooltips.IsInState("ShowStashTooltip")));
            _app.Host.Run(() => tutorial._shadowMobbtnStash.Tap());

            // The finished walkthrough is reported exactly once.
            FeatureLogin.WaitUntil(() => shownOnce == 1);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<OnboardingView>(_paymentPage.View)));
            // Kept in the player's settings, so a later session skips it too.
            Assert.True(_session.Resolve<SF.Common.Settings.IUserSettingsProvider>().GetProperty<bool>("IsSlotoBucksOnboardingShown").Value);
            // Reopening the inbox shows nothing; the idle gives a tutorial time to appear if it
            // were going to.
            Publish(inbox);
            _app.Host.Idle(300);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<OnboardingView>(_paymentPage.View)));
        }

        private void Publish(System.Collections.Generic.IDictionary<string, object> navigatedToPage) =>
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.PlayerProfile", "NavigatedToPage", navigatedToPage));

        public void Dispose()
        {
            // The session is disposed on the host thread, before the app that runs that thread.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException here is ignored so cleanup cannot fail the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
