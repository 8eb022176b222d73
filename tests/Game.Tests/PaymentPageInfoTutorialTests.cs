/*
 * Checks when the payment page's info tutorial is stepped, for a player logged in standalone with
 * the PaymentPageFaceliftInfoButton and FtrTutorial features. The tutorial service is seeded to
 * list paymentFeatureInfoTutorial with one step, and the page is opened through
 * PaymentPageFaceliftTests.PageOpener. The test first requires that no proceed request has been
 * sent while the page is still entering. It then raises the page's entering-finished event and
 * waits for a proceed request that names the tutorial type.
 */
using System;
using System.IO;
using System.Linq;
using Android.BillingClient.Api;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PaymentPageFacelift.View;
using BRITEVEX.Segmentation.API;
using Monosyne.Scene.V3;
using Server;
using SF.Common.UI.EventFilter;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/PaymentPageFacelift's info tutorial in the signed-in program, for a player whose segment has the page's info
    /// button: once the page has come in, the payment page's feature info tutorial, while the tutorials service still
    /// has it for the player, is stepped on the service before the page's feature info is opened.
    /// </summary>
    [Collection("App")]
    public sealed class PaymentPageInfoTutorialTests : IDisposable
    {
        /// <summary>
        /// Used both in the seeded available list and in the proceed request check, so the two
        /// match.
        /// </summary>
        private const string TutorialType = "paymentFeatureInfoTutorial";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "ppf-tutorial-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public PaymentPageInfoTutorialTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            PlayBillingStandIn.Reset();
            _server.Store("payment_pages/standardBankOffer", "{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Coins\",\"options\":[" +
                "{\"optionId\":11,\"pageAttributeId\":44,\"paymentPageId\":9,\"cost\":4.99,\"currencyId\":1,\"mobileProductName\":\"coins_1\"," +
                "\"mainBenefits\":[{\"skuId\":0,\"data\":{\"amount\":1000000}}]}]}]}]}");
            // The service lists this tutorial as available, both steps answers give the same
            // single step at position 1, and proceed returns no next tutorial.
            _server.Store("tutorials", "{\"available\":[\"" + TutorialType + "\"]}");
            var step = "{\"position\":1,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}";
            _server.Store("tutorial/steps", "[" + step + "]");
            _server.Store("tutorial/step", step);
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");
            _app = TestApp.Start();
            // These two features give the player the page's info button and the tutorial flow.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone,
                new[] { GameFeature.PaymentPageFaceliftInfoButton, GameFeature.FtrTutorial }).GetAwaiter().GetResult();
        }

        private ContainerNode Root => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        [Fact]
        public void Once_the_page_has_come_in_its_pending_info_tutorial_is_stepped()
        {
            // The result task is not kept; the test only follows the page and the requests.
            _app.Host.Run(() =>
            {
                var lobby = _session.Resolve<IModulesOrchestrator>();
                var opener = new PaymentPageFaceliftTests.PageOpener(_session.Resolve<ICommandFactory>());
                opener.SetViewContext(lobby.RootViewContext);
                lobby.AddController(opener);
            });
            PaymentPageFaceliftPopup page = null;
            FeatureLogin.WaitUntil(() => (page = _app.Host.Run(() => FeatureLogin.Find<PaymentPageFaceliftPopup>(Root))) != null);
            // Nothing is stepped before the entering animation ends.
            Assert.Empty(_server.RequestsTo("public/v2/proceed"));

            // The page's entering animation comes to its end.
            _app.Host.Run(() => SceneEvents.Raise(page.PaymentPageMain, page.EnteringFinishedEvent));

            // Body and query are joined so the type passes whether it is sent as form data or in
            // the URL.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Any(r => (r.Body + r.Query).Contains("type=" + TutorialType)));
        }

        /// <summary>
        /// Same teardown as PaymentPageFaceliftTests.
        /// </summary>
        public void Dispose()
        {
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
