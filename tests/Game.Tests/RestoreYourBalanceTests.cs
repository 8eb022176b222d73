/*
 * Runs the restore-your-balance flow against GameServerStandIn and PlayBillingStandIn. The
 * constructor registers one in-app product, stores the payment page, buy and decline responses,
 * starts the app and signs in. OfferInTheLobby pushes an offer message and adds the lobby trigger
 * controller on the host thread; the tests then wait for popups with Shown, tap their buttons and
 * check the requests the server recorded. Dispose ends the session on the host thread before
 * stopping the app, then resets billing and clears the settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using Android.BillingClient.Api;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.RestoreYourBalance.Controller;
using BRITEVEX.RestoreYourBalance.View;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/RestoreYourBalance in the signed-in program: the latest "ryb" offer message is taken by the lobby's trigger,
    /// which shows the restore popup priced from the offer's payment page; declining asks once more; a bought offer is
    /// verified by the service and the success popup restores the balance; a decline or a purchase the player cancels
    /// restores nothing and is reported with its reason.
    /// </summary>
    [Collection("App")]
    public sealed class RestoreYourBalanceTests : IDisposable
    {
        private const string BuyPath = "offer/buy";
        private const string DeclinePath = "offer/decline";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "ryb-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public RestoreYourBalanceTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Reset first, so no product or queued payment from another test is carried over.
            PlayBillingStandIn.Reset();
            PlayBillingStandIn.AddProduct("ryb_1", "inapp", "$9.99", "USD");
            // The page's single option names ryb_1, the product added above, and carries
            // pageAttributeId 44, which the buy request has to send back.
            _server.Store("payment_pages/RestoreYourBalance", "{\"cardHolders\":[{\"cards\":[{\"options\":[{\"pageAttributeId\":44," +
                "\"paymentPageId\":9,\"cost\":9.99,\"currencyId\":0,\"mobileProductName\":\"ryb_1\",\"mainBenefits\":[{\"skuId\":0}]}]}]}]}");
            _server.Store(BuyPath, "{\"result\":\"OK\"}");
            _server.Store(DeclinePath, "{}");
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Popups are looked for in the orchestrator's root view; the cast to ViewContext reaches
        /// its node tree.
        /// </summary>
        private ContainerNode Root => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>
        /// Polls on the host thread until a node of type T is in the tree, then returns it.
        /// </summary>
        private T Shown<T>() where T : AbstractNode
        {
            T found = null;
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(Root))) != null);
            return found;
        }

        private void Tap(ButtonNode button) => _app.Host.Run(() => button.Tap());

        /// <summary>
        /// Read on the host thread through the signed-in scope's balance provider.
        /// </summary>
        private double Balance => _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance);

        private void OfferInTheLobby()
        {
            // maxBalance 5000000 is both the old balance the popup shows and the balance a
            // purchase restores.
            _server.Push("messaging", "{\"id\":\"r1\",\"type\":\"ryb\",\"payload\":{\"maxBalance\":5000000,\"millisAgo\":7200000," +
                "\"minThreshold\":1000,\"masterPackageId\":3,\"offerUuid\":\"ryb-1\"}}");
            _app.Host.Run(() =>
            {
                var lobby = _session.Resolve<IModulesOrchestrator>();
                // Built with the session scope's factory and added to the lobby orchestrator on
                // the host thread; this trigger shows the popup for the pushed offer.
                var trigger = _session.Resolve<IControllerFactory>().CreateEx<RestoreYourBalanceLobbyTriggerController>().Build();
                trigger.SetViewContext(lobby.RootViewContext);
                lobby.AddController(trigger);
            });
        }

        [Fact]
        public void The_offer_bought_from_the_restore_popup_restores_the_balance()
        {
            OfferInTheLobby();
            var popup = Shown<RestoreYourBalancePopup>();
            // The old balance is shown with thousands separators.
            _app.Host.Run(() => Assert.Equal("5,000,000", popup._oldBalanceTxt.TextLineRenderer.Text));

            // Makes the billing service complete the next purchase, which the restore tap starts.
            PlayBillingStandIn.PayNextPurchase();
            _app.Host.Run(() => popup._restoreBtn.Tap());

            var success = Shown<RestoreYourBalanceSuccessPopup>();
            // The buy request's body is form-encoded, so its fields are read as a query string.
            var buy = HttpUtility.ParseQueryString(_server.RequestsTo(BuyPath).Single().Body);
            Assert.Equal(("ryb-1", "44"), (buy["offer_uuid"], buy["page_attribute_id"]));
            Assert.Equal(5000000, Balance);
            _app.Host.Run(() => success._okBtn.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<RestoreYourBalanceSuccessPopup>(Root)) == null);
            // A completed purchase sends no decline.
            Assert.Empty(_server.RequestsTo(DeclinePath));
        }

        [Fact]
        public void Declining_twice_or_cancelling_the_purchase_restores_nothing_and_reports_why()
        {
            var before = Balance;
            OfferInTheLobby();
            // First round: closing the restore popup opens the are-you-sure popup, and closing
            // that one too sends decline reason 0.
            Tap(Shown<RestoreYourBalancePopup>()._closeBtn);
            Tap(Shown<RestoreYourBalanceAreYouSurePopup>()._closeBtn);

            FeatureLogin.WaitUntil(() => _server.RequestsTo(DeclinePath).Count == 1);
            Assert.Equal("0", HttpUtility.ParseQueryString(_server.RequestsTo(DeclinePath)[0].Body)["decline_reason"]);

            // The second offer is pushed only after every restore popup is gone, so Shown cannot
            // return a node left over from the first round.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<RestoreYourBalancePopupBase>(Root)) == null);
            OfferInTheLobby();
            Tap(Shown<RestoreYourBalancePopup>()._closeBtn);
            // Second round: no payment is queued, so choosing restore on the are-you-sure popup
            // ends in decline reason 10, with no buy request, no success popup and an unchanged
            // balance.
            Tap(Shown<RestoreYourBalanceAreYouSurePopup>()._restoreBtn);

            FeatureLogin.WaitUntil(() => _server.RequestsTo(DeclinePath).Count == 2);
            Assert.Equal("10", HttpUtility.ParseQueryString(_server.RequestsTo(DeclinePath)[1].Body)["decline_reason"]);
            Assert.Empty(_server.RequestsTo(BuyPath));
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<RestoreYourBalanceSuccessPopup>(Root)));
            Assert.Equal(before, Balance);
        }

        public void Dispose()
        {
            // The session scope ends on the host thread before the app is disposed.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            PlayBillingStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
