/*
 * Drives the payment page end to end in a started TestApp with a logged-in session. Each test
 * opens the page through a PageOpener controller added to the lobby, then waits for views to
 * appear under the root scene node and taps their buttons. It then checks the popups, the requests
 * GameServerStandIn recorded and the balance. The default page and billing product are stored
 * before TestApp.Start, and a test that needs other answers stores them again before opening the
 * page. Every scene and service access runs through _app.Host.Run, and waits poll with
 * FeatureLogin.WaitUntil.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Android.BillingClient.Api;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PaymentPageFacelift.View;
using BRITEVEX.Payments.API.Contracts.Command;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.Api.Response;
using PaymentPageTemplate.View;
using Server;
using SF.Common.Model;
using BRITEVEX.Boosters.API.Service;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/PaymentPageFacelift in the signed-in program: IOpenPaymentPageCommand asks the store over the bus first and,
    /// with no store answering, opens the local payment page with the server's cards; a card bought (the player pays in
    /// Play) is verified by the transaction service, the page closes and the coins result popup shows; a purchase the
    /// player cancels grants nothing and leaves the page open. The page answers template model requests over the bus.
    /// </summary>
    [Collection("App")]
    public sealed class PaymentPageFaceliftTests : IDisposable
    {
        /// <summary>
        /// Shared by the stored verify answer and the request checks, so both always name the same
        /// path.
        /// </summary>
        private const string VerifyPath = "purchase/verify";

        /// <summary>
        /// A separate temp folder per test instance, so one test's content never leaks into
        /// another's; Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "ppf-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Started in a field initializer, which runs before the constructor body, so BaseUrl is
        /// ready for the environment setting below.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public PaymentPageFaceliftTests()
        {
            // Set before TestApp.Start so the app starts with them; the App collection keeps xUnit
            // from running these classes in parallel, since they share the same process-wide
            // variables.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Billing state is reset before products are added and again in Dispose, so coins_1
            // here matches the mobileProductName of the page's only option.
            PlayBillingStandIn.Reset();
            PlayBillingStandIn.AddProduct("coins_1", "inapp", "$4.99", "USD");
            // Default page: one holder with one Coins card whose single option (optionId 11,
            // pageAttributeId 44) sells coins_1 for 1,000,000 coins, the ids and amount the first
            // test checks.
            _server.Store("payment_pages/standardBankOffer", "{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Coins\",\"options\":[" +
                "{\"optionId\":11,\"pageAttributeId\":44,\"paymentPageId\":9,\"cost\":4.99,\"currencyId\":1,\"mobileProductName\":\"coins_1\"," +
                "\"mainBenefits\":[{\"skuId\":0,\"data\":{\"amount\":1000000}}]}]}]}]}");
            // The verify answer carries balance 1000500, which the first test expects the balance
            // provider to take after the purchase.
            _server.Store(VerifyPath, "{\"result\":\"OK\",\"balance\":1000500}");
            _app = TestApp.Start();
            // A constructor can't await, so the login is waited on synchronously; _session is the
            // signed-in scope that tests resolve services from.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Every Find in these tests searches under this node, the view of the orchestrator's root
        /// view context.
        /// </summary>
        private ContainerNode Root => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>
        /// Polls until a node of type T is under Root, running each lookup on the host, and returns
        /// the node the last lookup found.
        /// </summary>
        private T Shown<T>() where T : AbstractNode
        {
            T found = null;
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(Root))) != null);
            return found;
        }

        /// <summary>
        /// Read on the host like every other app access; RealBalance is the value compared with the
        /// verify and collect answers.
        /// </summary>
        private double Balance => _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance);

        /// <summary>Opens the payment page from a controller in the lobby, as the program's features do.</summary>
        private Task<PaymentPageResult> OpenPaymentPage() => _app.Host.Run(() =>
        {
            // The view context is set before AddController so the opener has it when the
            // orchestrator starts it; the returned task is not awaited here, so the test can work
            // the open page while the command is still running.
            var lobby = _session.Resolve<IModulesOrchestrator>();
            var opener = new PageOpener(_session.Resolve<ICommandFactory>());
            opener.SetViewContext(lobby.RootViewContext);
            lobby.AddController(opener);
            return opener.Result.Task;
        });

        [Fact]
        public async Task A_card_bought_on_the_page_is_verified_and_its_coins_shown_in_the_result_popup()
        {
            // visit stays pending while the page is open and is awaited only after the result
            // popup is dismissed.
            var visit = OpenPaymentPage();
            var card = Shown<PaymentPageTemplateCardView>();
            Assert.NotNull(Shown<PaymentPageFaceliftPopup>());
            // 1000000 from the stored option, shown with thousands separators.
            _app.Host.Run(() => Assert.Equal("1,000,000", card.AmountTxt.Text));

            // Armed before the tap; without it the purchase is not paid, which is the cancelled
            // case of the next test.
            PlayBillingStandIn.PayNextPurchase();
            _app.Host.Run(() => card.BuyBtn.Tap());

            var popup = Shown<GenericPopup>();
            _app.Host.Run(() => Assert.Equal("1,000,000 coins were added to your balance.", popup.Message.Text));
            // Single requires exactly one verify request; its form body names the bought option,
            // pageAttributeId 44 and optionId 11.
            var verify = HttpUtility.ParseQueryString(_server.RequestsTo(VerifyPath).Single().Body);
            Assert.Equal(("44", "11"), (verify["page_attribute_id"], verify["option_id"]));
            Assert.Equal(1000500, Balance);
            // The page closes on its own while the result popup is still up.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<PaymentPageFaceliftPopup>(Root)) == null);

            // Only the popup's OK completes the command, so visit is awaited after the tap.
            _app.Host.Run(() => popup.ButtonOk.Tap());
            var result = await visit;
            Assert.True(result.IsHandled && result.IsCoinsResult);
        }

        [Fact]
        public async Task A_purchase_the_player_cancels_grants_nothing_and_leaves_the_page_open_until_closed()
        {
            // Captured before opening, so any grant during the visit would show as a difference.
            var before = Balance;
            var visit = OpenPaymentPage();
            var card = Shown<PaymentPageTemplateCardView>();

            // No PayNextPurchase was armed, so this purchase goes unpaid.
            _app.Host.Run(() => card.BuyBtn.Tap());

            // Gives a verify request or a popup time to appear, so the absence checks below mean
            // something.
            _app.Host.Idle(500);
            Assert.Empty(_server.RequestsTo(VerifyPath));
            Assert.Equal(before, Balance);
            var page = _app.Host.Run(() => FeatureLogin.Find<PaymentPageFaceliftPopup>(Root));
            Assert.NotNull(page);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<GenericPopup>(Root)));

            // Closing with the X ends the command with a result that is neither handled nor coins.
            _app.Host.Run(() => page.XButton.Tap());
            var result = await visit;
            Assert.False(result.IsHandled || result.IsCoinsResult);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<PaymentPageFaceliftPopup>(Root)));
        }

        [Fact]
        public async Task A_gems_card_and_a_booster_card_bought_show_their_result_popups_and_the_booster_is_added()
        {
            // Replaces the default page with two holders: a Gems card at position 0 (optionId 21,
            // 500 gems) and a Boosters card at position 1 (optionId 22, duration 3600), their sku
            // ids taken from the SkuId enum.
            PlayBillingStandIn.AddProduct("gems_1", "inapp", "$1.99", "USD");
            PlayBillingStandIn.AddProduct("boost_1", "inapp", "$2.99", "USD");
            _server.Store("payment_pages/standardBankOffer", "{\"cardHolders\":[" +
                "{\"positionId\":0,\"cards\":[{\"type\":\"Gems\",\"options\":[{\"optionId\":21,\"pageAttributeId\":45,\"paymentPageId\":9," +
                "\"cost\":1.99,\"currencyId\":1,\"mobileProductName\":\"gems_1\",\"mainBenefits\":[{\"skuId\":" + (int)SkuId.Gems + ",\"data\":{\"amount\":500}}]}]}]}," +
                "{\"positionId\":1,\"cards\":[{\"type\":\"Boosters\",\"options\":[{\"optionId\":22,\"pageAttributeId\":46,\"paymentPageId\":9," +
                "\"cost\":2.99,\"currencyId\":1,\"mobileProductName\":\"boost_1\",\"mainBenefits\":[{\"skuId\":" + (int)SkuId.Booster +
                ",\"itemType\":3,\"data\":{\"duration\":3600}}]}]}]}]}");

            var visit = OpenPaymentPage();
            Shown<PaymentPageTemplateCardView>();
            PlayBillingStandIn.PayNextPurchase();
            // Cards() lists cards in scene order, and the gems card is expected first.
            _app.Host.Run(() => Cards()[0].BuyBtn.Tap());
            var popup = Shown<GenericPopup>();
            _app.Host.Run(() => Assert.Equal("500 gems were added to your balance.", popup.Message.Text));
            _app.Host.Run(() => popup.ButtonOk.Tap());
            Assert.True((await visit).IsGemsResult);
            // The first popup must be gone before the second visit, or Shown could return the old
            // popup.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<GenericPopup>(Root)) == null);

            visit = OpenPaymentPage();
            Shown<PaymentPageTemplateCardView>();
            PlayBillingStandIn.PayNextPurchase();
            _app.Host.Run(() => Cards()[1].BuyBtn.Tap());
            popup = Shown<GenericPopup>();
            // The booster's duration of 3600 is shown as 60 minutes, which is 3600 / 60.
            _app.Host.Run(() => Assert.Equal("Your booster is active for 60 minutes.", popup.Message.Text));
            _app.Host.Run(() => popup.ButtonOk.Tap());
            var result = await visit;
            Assert.True(result.IsBoosterResult);
            Assert.Equal((int)SkuId.Booster, result.BoosterType);
            // BoostersServiceStandIn from the session holds exactly one booster after the
            // purchase.
            Assert.Single(_session.Resolve<BoostersServiceStandIn>().Boosters.GetBoostersList());
        }

        [Fact]
        public async Task The_personal_offer_the_server_makes_for_the_page_is_shown_on_it_and_bought_there()
        {
            // Personal offer: the trigger answer names offer po-1 on payment page 7, page 7's
            // option (pageAttributeId 31, 5,000,000 coins) sells po_1, and offers/buy answers OK.
            PlayBillingStandIn.AddProduct("po_1", "inapp", "$9.99", "USD");
            _server.Store("offers/trigger", "{\"triggered\":true,\"offers\":[{\"offerId\":\"po-1\",\"offerTypeId\":2,\"triggerTypeId\":4," +
                "\"paymentPageId\":7,\"assetId\":\"po_art\",\"expiresIn\":600}]}");
            _server.Store("payment_pages/by_id/7", "{\"options\":[{\"pageAttributeId\":31,\"cost\":9.99,\"currencyId\":0," +
                "\"mobileProductName\":\"po_1\",\"mainBenefits\":[{\"skuId\":0,\"data\":{\"amount\":5000000}}]}]}");
            _server.Store("offers/buy", "{\"result\":\"OK\"}");

            var visit = OpenPaymentPage();
            PaymentPageTemplateCardView offer = null;
            // Picked by its amount, since the page may also show cards whose amount is not
            // 5,000,000.
            FeatureLogin.WaitUntil(() => (offer = _app.Host.Run(() => Cards().FirstOrDefault(c => c.AmountTxt.Text == "5,000,000"))) != null);
            // The trigger request carries trigger_id 4, the triggerTypeId the stored answer
            // returns.
            Assert.Contains(_server.RequestsTo("offers/trigger"), r => HttpUtility.ParseQueryString(r.Body)["trigger_id"] == "4");

            PlayBillingStandIn.PayNextPurchase();
            _app.Host.Run(() => offer.BuyBtn.Tap());

            // No result popup is tapped here; visit completes after the purchase on its own.
            await visit;
            var buy = HttpUtility.ParseQueryString(_server.RequestsTo("offers/buy").Single().Body);
            // The buy request names the offer and its option, po-1 and pageAttributeId 31.
            Assert.Equal(("po-1", "31"), (buy["offer_id"], buy["page_attribute_id"]));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<PaymentPageFaceliftPopup>(Root)) == null);
        }

        [Fact]
        public void The_page_shows_the_players_loyalty_status_and_level_and_hides_the_status_while_the_program_is_in_maintenance()
        {
            // TrsStandIn from the session is set to Gold, and the level comes from the user info
            // provider for comparison.
            var loyalty = _session.Resolve<BRITEVEX.Trs.API.Contracts.Service.TrsStandIn>();
            _app.Host.Run(() => loyalty.Initialize(true, BRITEVEX.Trs.API.Model.Loyalty.LoyaltyStatus.Gold));
            var level = _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.UserInfo.IUserInfoProvider>().UserLevel);

            // The result task is not kept; only the page's texts are checked.
            OpenPaymentPage();
            var page = Shown<PaymentPageFaceliftPopup>();
            // Waits until the first loyalty text shows the page's gold text and is not hidden.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => page._txt_trs0.TextLineRenderer.Text == page.TxtTrs0GoldText && !page._txt_trs0.Hidden));
            // N0 gives thousands separators and no decimals.
            _app.Host.Run(() => Assert.Equal(level.ToString("N0"), page._txt_trs1.TextLineRenderer.Text));

            _app.Host.Run(() => loyalty.SetMaintenance(true));
            // Checked with no wait, so SetMaintenance must hide the text within the same host
            // call.
            Assert.True(_app.Host.Run(() => page._txt_trs0.Hidden));
        }

        /// <summary>
        /// Depth-first walk from Root in child order; nodes that are not containers have no
        /// children to visit. Callers run it on the host.
        /// </summary>
        private PaymentPageTemplateCardView[] Cards()
        {
            var cards = new System.Collections.Generic.List<PaymentPageTemplateCardView>();
            void Collect(AbstractNode node)
            {
                if (node is PaymentPageTemplateCardView card)
                    cards.Add(card);
                foreach (var child in (node as ContainerNode)?.Children ?? Enumerable.Empty<AbstractNode>())
                    Collect(child);
            }
            Collect(Root);
            return cards.ToArray();
        }

        [Fact]
        public async Task The_page_answers_template_model_and_cached_page_requests_over_the_bus()
        {
            // Answer for the cached page request; it is not used by GetPaymentPageTemplateModel,
            // which is given its data.
            _server.Store("payment_pages/PaymentPageV2", "{\"options\":[{\"optionId\":21,\"pageAttributeId\":45,\"cost\":9.99,\"currencyId\":1}]}");
            var proxy = _session.Resolve<GenericCommandProxy>();
            // The inbox asks for the model of the gift cards page its profile data holds.
            var dto = JsonConvert.DeserializeObject<PaymentPageTemplateGetPageResponseDto>("{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Coins\"," +
                "\"options\":[{\"optionId\":31,\"pageAttributeId\":46,\"cost\":1.99,\"currencyId\":1}]}]}]}");

            // Built from the dto passed in, so its first option is optionId 31 from that dto.
            var model = (PaymentPageTemplateModel)await proxy.Execute("PaymentPageTopic", "GetPaymentPageTemplateModel", dto);
            Assert.Equal(31, model.FirstPaymentOption.OptionId);

            // The first cached request fetches PaymentPageV2; the second returns the same model
            // instance, and the server sees one request.
            var cached = (PaymentPageTemplateModel)await proxy.Execute("PaymentPageTopic", "GetCachedPaymentPage", CancellationToken.None);
            var again = (PaymentPageTemplateModel)await proxy.Execute("PaymentPageTopic", "GetCachedPaymentPage", CancellationToken.None);
            Assert.Equal(21, cached.FirstPaymentOption.OptionId);
            Assert.Same(cached, again);
            Assert.Single(_server.RequestsTo("payment_pages/PaymentPageV2"));
        }

        /// <summary>
        /// Same teardown in each class of this collection.
        /// </summary>
        public void Dispose()
        {
            // The session is disposed on the host first, then the app, then the server.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            PlayBillingStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException while deleting the temp folder does not fail the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        /// <summary>A lobby controller that opens the payment page when it starts.</summary>
        public sealed class PageOpener : ControllerBase
        {
            /// <summary>
            /// Taken from the session scope, so the command is resolved for the signed-in player.
            /// </summary>
            private readonly ICommandFactory _commandFactory;

            public PageOpener(ICommandFactory commandFactory)
            {
                _commandFactory = commandFactory;
            }

            /// <summary>
            /// Completed once from OnStart; tests await its task to get the command's result.
            /// </summary>
            public TaskCompletionSource<PaymentPageResult> Result { get; } = new TaskCompletionSource<PaymentPageResult>();

            protected override void OnInitialize()
            {
            }

            /// <summary>
            /// async void leaves no task to observe, so both the result and any exception go into
            /// Result; the opener itself is passed as the command's controller, with
            /// TransactionSourceType.PaymentPage as the purchase source.
            /// </summary>
            protected override async void OnStart()
            {
                try
                {
                    Result.TrySetResult(await _commandFactory.Get<IOpenPaymentPageCommand>().Execute(this, TransactionSourceType.PaymentPage));
                }
                catch (Exception e)
                {
                    Result.TrySetException(e);
                }
            }

            protected override void OnStop()
            {
            }
        }
    }
}
