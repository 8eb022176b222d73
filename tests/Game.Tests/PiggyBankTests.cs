/*
 * Drives the piggy bank through its views and commands after a sign-in with the piggy features.
 * The constructor stores the piggy's state: a balance of 250000, a goal of 1000000 and a cap of
 * 2000000. It also stores the piggy's payment token, its payment page, the transaction and verify
 * responses, and one Play product at $4.99. Most tests publish the top panel's initialization, tap
 * the indicator to open the popup, and then either buy or replay the break by tapping the pig
 * until the popup closes. They check the balance and the requests `_server` recorded. Other tests
 * start the break from a bonus, a reward, a recovered purchase, a level up, a full piggy or a
 * feature's info request. All view work goes through `_app.Host.Run`.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Android.BillingClient.Api;
using Autofac;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PiggyBank.API.Command;
using BRITEVEX.PiggyBank.API.Events;
using BRITEVEX.PiggyBank.API.Service;
using BRITEVEX.PiggyBank.View;
using BRITEVEX.PiggyBank.View.Indicator;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.UserBonuses.API.Model.Dto;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.Model;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/PiggyBank in the signed-in program, for a player whose segment has the piggy: its indicator joins the top
    /// panel's container and a tap on it opens the buy-and-break popup with the piggy's coins read from the piggy bank
    /// server; the break button buys the piggy's payment page option in the store over a transaction of the piggy's
    /// payment token, the server verifies it, the pig breaks and the coins come into the balance. A purchase the player
    /// cancels breaks nothing and adds no coins. A collected bonus or a reward that gives a free piggy replays its break
    /// and brings its coins, with nothing bought.
    /// </summary>
    [Collection("App")]
    public sealed class PiggyBankTests : IDisposable
    {
        /// <summary>
        /// The verify path, checked in several tests.
        /// </summary>
        private const string Verify = "purchase/verify";

        /// <summary>
        /// A content folder unique to each test instance, deleted in `Dispose`.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "piggy-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public PiggyBankTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Play billing state is shared, so it is reset before the one piggy product is added.
            PlayBillingStandIn.Reset();
            PlayBillingStandIn.AddProduct("piggy_1", "inapp", "$4.99", "USD");
            _server.Store("v2/7", "{\"balance\":250000,\"goal\":1000000,\"piggyCap\":2000000}");
            _server.Store("v2/7/token", "{\"token\":\"pt-1\"}");
            // Option 1 has a `pageAttributeId` of 77 and is sold as "piggy_1". These tests expect
            // that id in the transaction requests.
            _server.Store("payment_pages/Piggy", "{\"pageId\":5,\"options\":[{\"optionId\":1,\"pageAttributeId\":77," +
                "\"mobileProductName\":\"piggy_1\",\"cost\":4.99,\"currencyId\":0}]}");
            _server.Store("transaction/create", "{\"result\":\"OK\",\"transactionId\":\"tx-1\"}");
            // The verify response reports a balance of 1250000, which matches the stored coin
            // score.
            _server.Store(Verify, "{\"result\":\"OK\",\"balance\":1250000}");
            _server.Store("user_score/coins", "1250000");
            _app = TestApp.Start();
            // Signs in with the piggy and piggy bank features but without the bonus currency.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Piggy, GameFeature.PiggyBank })
                .GetAwaiter().GetResult();
        }

        private ContainerNode Root => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>
        /// Polls on the host until a node of type `T`, named `name` if one is given, is in the tree
        /// under `Root`.
        /// </summary>
        private T Shown<T>(string name = null) where T : AbstractNode
        {
            T found = null;
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(Root, name))) != null);
            return found;
        }

        /// <summary>
        /// The balance is read on the host from the session's balance provider.
        /// </summary>
        private double Balance => _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance);

        /// <summary>The top panel comes up; the piggy's indicator is tapped and its popup shown.</summary>
        private BuyBreakPiggyBankPopup OpenThePiggyFromTheTopPanel()
        {
            var container = _app.Host.Run(() => new ContainerNode(_app.Game));
            // The top panel announces its container under "PiggyBankModule". The indicator is
            // added to that container, not to `Root`.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Arena:TopPanel", "TopPanelInitialized",
                new Dictionary<string, ContainerNode> { ["PiggyBankModule"] = container }));
            PiggyBankButtonView indicator = null;
            FeatureLogin.WaitUntil(() => (indicator = _app.Host.Run(() => container.Children.OfType<PiggyBankButtonView>().FirstOrDefault())) != null);

            _app.Host.Run(() => indicator._piggyBtn.Tap());
            return Shown<BuyBreakPiggyBankPopup>();
        }

        [Fact]
        public void The_indicator_opens_the_piggy_popup_with_its_coins_and_price()
        {
            var popup = OpenThePiggyFromTheTopPanel();

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._pigCoin.TextLineRenderer.Text) == "250,000");
            // The price text comes from the Play product's "$4.99".
            Assert.Contains("$4.99", _app.Host.Run(() => popup._coinTxt.TextLineRenderer.Text));
            // The payment page is fetched once, with the piggy's token "pt-1" in its query.
            Assert.Equal("pt-1", HttpUtility.ParseQueryString(_server.RequestsTo("payment_pages/Piggy").Single().Query)["token"]);

            _app.Host.Run(() => popup._closeBtn.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BuyBreakPiggyBankPopup>(Root)) == null);
            // Closing without buying creates no transaction.
            Assert.Empty(_server.RequestsTo("transaction/create"));
        }

        [Fact]
        public void The_piggy_bought_breaks_and_its_coins_come_in_and_a_cancelled_purchase_gives_nothing()
        {
            var popup = OpenThePiggyFromTheTopPanel();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._pigCoin.TextLineRenderer.Text) == "250,000");
            var before = Balance;

            // No purchase is set to pay, so the first purchase does not complete and a generic
            // popup shows instead.
            _app.Host.Run(() => popup._breakBtn.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.CommonViews.Popups.GenericPopup>(Root)) != null);
            // A purchase that is not paid is never verified and adds no coins.
            Assert.Empty(_server.RequestsTo(Verify));
            Assert.Equal(before, Balance);
            // The popup is disposed so that the second attempt starts clear.
            _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.CommonViews.Popups.GenericPopup>(Root).Dispose());

            var refreshed = new List<int>();
            // Records each refresh published after a purchase. The lock guards the list between
            // the bus thread and the test's polling.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Subscribe<int>("PromoCodes", "RefreshAfterPurchase", r => { lock (refreshed) refreshed.Add(r); }));
            // Only the next purchase pays.
            PlayBillingStandIn.PayNextPurchase();
            _app.Host.Run(() => popup._breakBtn.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo(Verify).Count == 1);
            var verify = HttpUtility.ParseQueryString(_server.RequestsTo(Verify)[0].Body);
            // Verification sends the transaction id that the create response returned.
            Assert.Equal("tx-1", verify["transaction_id"]);
            var create = HttpUtility.ParseQueryString(_server.RequestsTo("transaction/create").Last().Body);
            // The transaction's payment type is "PayPiggy", and it names option 77.
            Assert.Equal(("PayPiggy", "77"), (create["payment_type"], create["page_attribute_id"]));

            // Once bought, the popup is in its break mode; the player taps the pig until it breaks.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._breakBtn.Disabled));
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => popup._pigBtn.Tap());
                System.Threading.Thread.Sleep(400);
                return _app.Host.Run(() => FeatureLogin.Find<BuyBreakPiggyBankPopup>(Root)) == null;
            }, 30000);
            // Exactly one refresh follows, for the paid purchase only.
            FeatureLogin.WaitUntil(() => { lock (refreshed) return refreshed.Count == 1; });
            // 1250000 is the value that both verify and the coin score return.
            Assert.Equal(1250000, Balance);
            // The piggy is read from the server twice in all over the test.
            Assert.Equal(2, _server.RequestsTo("v2/7").Count);
            // Each tap on break creates a transaction, including the one whose purchase was not
            // paid, so two were created.
            Assert.Equal(2, _server.RequestsTo("transaction/create").Count);
        }

        [Fact]
        public void The_pig_of_a_piggy_bought_below_its_goal_hides_in_its_large_form_as_it_breaks()
        {
            var popup = OpenThePiggyFromTheTopPanel();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._pigCoin.TextLineRenderer.Text) == "250,000");
            var posted = new List<string>();
            // The handler is attached before the purchase so that it catches the pig's state
            // machine events from the start of the break.
            _app.Host.Run(() => popup._pigRoot.StateMachine.EventPosted += e => posted.Add(e.Name));

            PlayBillingStandIn.PayNextPurchase();
            _app.Host.Run(() => popup._breakBtn.Tap());

            // The piggy is not full, so its popup shows the large pig, which hides as the break starts.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => posted.Contains("hide")));
            // The small pig's hide event never fires for a piggy below its goal.
            Assert.DoesNotContain("hideSmall", _app.Host.Run(() => posted.ToList()));
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => popup._pigBtn.Tap());
                System.Threading.Thread.Sleep(400);
                return _app.Host.Run(() => FeatureLogin.Find<BuyBreakPiggyBankPopup>(Root)) == null;
            }, 30000);
        }

        [Fact]
        public void A_piggy_that_reaches_its_goal_is_offered_for_a_quick_buy_that_the_player_takes_and_breaks()
        {
            var container = _app.Host.Run(() => new ContainerNode(_app.Game));
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Arena:TopPanel", "TopPanelInitialized",
                new Dictionary<string, ContainerNode> { ["PiggyBankModule"] = container }));
            // Only the presence of the indicator is waited for; it is not tapped.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => container.Children.OfType<PiggyBankButtonView>().Any()));
            var offers = new List<PiggyTooltipData>();
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Subscribe<PiggyTooltipData>("BRITEVEX.PiggyBank.API", "ShowPiggyQuickBuy",
                d => { lock (offers) offers.Add(d); }));

            // The piggy fills up to its goal, as the server tells at the next refresh.
            _server.Store("v2/7", "{\"balance\":1000000,\"goal\":1000000,\"piggyCap\":2000000}");
            _app.Host.Run(() => _session.Resolve<IPiggyBankService>().RefreshPiggyBank());

            // Reaching the goal after a refresh publishes exactly one quick buy offer.
            FeatureLogin.WaitUntil(() => { lock (offers) return offers.Count == 1; });
            // The offer carries the piggy's coins and the option's cost of 4.99.
            Assert.Equal((1000000d, 4.99), (offers[0].TotalCoins, offers[0].Cost));
            PlayBillingStandIn.PayNextPurchase();
            // A result of `true` stands for the player taking the offer. The purchase then runs
            // without the break button.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.PiggyBank.API", "QuickBuyResult", true));

            FeatureLogin.WaitUntil(() => _server.RequestsTo(Verify).Count == 1);
            // The quick buy creates exactly one transaction, for option 77.
            var create = HttpUtility.ParseQueryString(_server.RequestsTo("transaction/create").Single().Body);
            Assert.Equal(("PayPiggy", "77"), (create["payment_type"], create["page_attribute_id"]));
            // After the purchase, the popup opens in its break mode.
            var popup = Shown<BuyBreakPiggyBankPopup>();
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => popup._pigBtn.Tap());
                System.Threading.Thread.Sleep(400);
                return _app.Host.Run(() => FeatureLogin.Find<BuyBreakPiggyBankPopup>(Root)) == null;
            }, 30000);
            FeatureLogin.WaitUntil(() => Balance == 1250000);
        }

        [Fact]
        public void A_level_up_with_the_piggy_unlocked_from_the_start_announces_no_lock_change()
        {
            var container = _app.Host.Run(() => new ContainerNode(_app.Game));
            var bus = _app.Resolve<IEventBusService>();
            var ready = 0;
            var lockChanges = 0;
            // Each subscription is disposed when its `using` block ends, so the counters stop
            // there.
            using (_app.Host.Run(() => bus.SubscribeSimple("StartStopSlot", "SubscriptionsTopPanelReady", () => ready++)))
            using (_app.Host.Run(() => bus.SubscribeSimple("BRITEVEX.PiggyBank.API", "PiggyLockedStateChanged", () => lockChanges++)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelInitialized",
                    new Dictionary<string, ContainerNode> { ["PiggyBankModule"] = container }));
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => ready) == 1);

                // The player levels up while the piggy, unlocked since the start, shows its unlocked state already.
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:LevelUp", "LevelUpFinished", 12));
                // Gives the host time to handle the level up before the test checks that an event
                // did not occur.
                _app.Host.Idle(200);

                // The top panel is ready once, and no lock change is announced.
                Assert.Equal((1, 0), _app.Host.Run(() => (ready, lockChanges)));
                // The level up adds no second indicator.
                Assert.Single(_app.Host.Run(() => container.Children.OfType<PiggyBankButtonView>().ToList()));
            }
        }

        [Fact]
        public void A_full_piggy_without_its_top_panel_button_still_lets_the_top_panel_hear_the_piggy()
        {
            // The player's segments, got again, keep the piggy and its cap but not its button; the piggy is full.
            _server.Store("v2/7", "{\"balance\":2000000,\"goal\":1000000,\"piggyCap\":2000000}");
            // The segments now hold the piggy and its cap but not `PiggyBank`. A balance of
            // 2000000 equals the cap.
            _server.Store("game_features/v2", "{\"segmentIds\":[" + (int)GameFeature.Piggy + "," + (int)GameFeature.PiggyBankCap + "],\"featureIds\":[]}");
            // Runs the features fetch and then the save, which is how the segments are got again.
            new SF.Common.Utils.TaskResultNode.TaskResultNodeChain(_session.Resolve<BRITEVEX.Segmentation.Extenders.GetGameFeaturesExtender>(),
                _session.Resolve<BRITEVEX.Segmentation.Extenders.SaveGameFeaturesExtender>()).Execute().GetAwaiter().GetResult();
            _app.Host.Run(() => _session.Resolve<IPiggyBankService>().RefreshPiggyBank());
            // Waits until the refreshed piggy reports itself as full.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<IPiggyBankService>().IsPiggyBankFull));

            var container = _app.Host.Run(() => new ContainerNode(_app.Game));
            var bus = _app.Resolve<IEventBusService>();
            var ready = 0;
            using (_app.Host.Run(() => bus.SubscribeSimple("StartStopSlot", "SubscriptionsTopPanelReady", () => ready++)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelInitialized",
                    new Dictionary<string, ContainerNode> { ["PiggyBankModule"] = container }));

                // The ready event still comes once without the button.
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => ready) == 1);
            }
            // The container stays empty because no indicator is added.
            Assert.Empty(_app.Host.Run(() => container.Children.ToList()));
            Assert.Same(bus, _app.Resolve<IEventBusService>());
        }

        [Fact]
        public void A_collected_bonus_with_a_free_piggy_replays_its_break_and_brings_its_coins()
        {
            // The free piggy's page option costs 0.
            _server.Store("payment_pages/MiniPiggyBank", "{\"options\":[{\"pageAttributeId\":78,\"cost\":0,\"currencyId\":0}]}");
            _server.Store("user_score/coins", "1005000");
            var bonus = new CollectUserBonusResponse
            {
                BonusId = "b-1",
                SkuUnitResults = new[]
                {
                    new UserBonusSkuUnitResultModel
                    {
                        // The bonus's single sku unit result of 5000 is the amount the popup
                        // shows.
                        SkuUnit = new UserBonusSkuUnitDto { skuId = (SkuId)42 },
                        RewardResult = new UserBonusRewardResult { Result = 5000 }
                    }
                }
            };
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollectedWithResult", bonus));
            // The popup shows the bonus's piggy coins; the player taps the pig until it breaks.
            var popup = Shown<BuyBreakPiggyBankPopup>();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._pigCoin.TextLineRenderer.Text) == "5,000");
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => popup._pigBtn.Tap());
                System.Threading.Thread.Sleep(400);
                return _app.Host.Run(() => FeatureLogin.Find<BuyBreakPiggyBankPopup>(Root)) == null;
            }, 30000);
            // The balance ends at the coin score stored for this test, with no transaction.
            FeatureLogin.WaitUntil(() => Balance == 1005000);
            Assert.Empty(_server.RequestsTo("transaction/create"));
        }

        [Fact]
        public void A_free_piggy_from_a_reward_replays_the_break_of_both_piggies_with_nothing_bought()
        {
            _server.Store("payment_pages/MiniPiggyBank", "{\"options\":[{\"pageAttributeId\":78,\"cost\":0,\"currencyId\":0}]}");
            _server.Store("user_score/coins", "1007000");
            // As the level map's free-piggy reward collector asks it: the piggy's coins and the pinata's.
            var replay = _app.Host.Run(() => _session.Resolve<ICommandFactory>().Get<IBreakPiggyFromRewardCommand>()
                .Execute(4000, 3000, _app.Resolve<IModulesOrchestrator>().RootViewContext, System.Threading.CancellationToken.None));

            var popup = Shown<BuyBreakPiggyBankPopup>();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._pigCoin.TextLineRenderer.Text) == "7,000");
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => popup._pigBtn.Tap());
                System.Threading.Thread.Sleep(400);
                // The loop ends when the command's task completes, not when a popup closes.
                return replay.IsCompleted;
            }, 30000);
            Assert.Equal(1007000, Balance);
            Assert.Empty(_server.RequestsTo("transaction/create"));
        }

        [Fact]
        public void The_pinata_popups_info_button_shows_the_piggys_info_image()
        {
            // The player's segments, got again, now have the pinata; the piggy's page names its dynamic assets.
            var cdn = _server.BaseUrl.TrimEnd('/') + "/cdn/";
            _server.Store("cdn/bg.png", "PNG");
            // The asset set "piggy-assets" names a background url and an info image url.
            _server.Store("assets", "[{\"id\":\"piggy-assets\",\"data\":[{\"name\":\"backgroundUrl\",\"type\":2,\"data\":\"" + cdn + "bg.png\"}," +
                "{\"name\":\"infoImageUrl\",\"type\":2,\"data\":\"" + cdn + "info.png\"}]}]");
            _server.Store("payment_pages/Piggy", "{\"pageId\":5,\"dynamicAssetId\":\"piggy-assets\",\"options\":[{\"optionId\":1,\"pageAttributeId\":77," +
                "\"mobileProductName\":\"piggy_1\",\"cost\":4.99,\"currencyId\":0}]}");
            // The piggy response now holds a first and a second piggy.
            _server.Store("v2/7", "{\"firstPiggy\":{\"balance\":250000,\"goal\":1000000,\"piggyCap\":2000000}," +
                "\"secondPiggy\":{\"balance\":3000,\"goal\":10000,\"piggyCap\":20000}}");
            // The segments now add the dynamic background feature.
            _server.Store("game_features/v2", "{\"segmentIds\":[" + (int)GameFeature.Piggy + "," + (int)GameFeature.PiggyBank + "," +
                (int)GameFeature.PiggyBankDynamicBackground + "],\"featureIds\":[]}");
            new SF.Common.Utils.TaskResultNode.TaskResultNodeChain(_session.Resolve<BRITEVEX.Segmentation.Extenders.GetGameFeaturesExtender>(),
                _session.Resolve<BRITEVEX.Segmentation.Extenders.SaveGameFeaturesExtender>()).Execute().GetAwaiter().GetResult();

            var container = _app.Host.Run(() => new ContainerNode(_app.Game));
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Arena:TopPanel", "TopPanelInitialized",
                new Dictionary<string, ContainerNode> { ["PiggyBankModule"] = container }));
            PiggyPinataButtonView indicator = null;
            // With these segments, the indicator added is the pinata button.
            FeatureLogin.WaitUntil(() => (indicator = _app.Host.Run(() => container.Children.OfType<PiggyPinataButtonView>().FirstOrDefault())) != null);
            _app.Host.Run(() => indicator._btnPiggyPinata.Tap());
            var popup = Shown<BRITEVEX.PiggyBank.View.Pinata.PiggyPinataPopup>();

            _app.Host.Run(() => popup.InfoButton.Tap());
            var info = Shown<ContainerNode>("FeatureInfoImagePopup");
            // The info popup's image uses the url of the asset named `infoImageUrl`.
            Assert.Equal(cdn + "info.png", _app.Host.Run(() => FeatureLogin.Find<SF.Common.UI.Controls.V3.WebImageNode>(info, "Image").Url));
        }

        /// <summary>
        /// A minimal concrete controller, needed only so that a controller from outside the tree
        /// can be handed to the command.
        /// </summary>
        private sealed class HostController : SF.Common.Controllers.Infra.UIControllerBase
        {
            public HostController(IUIFactory uiFactory, IOverlayFactory overlayFactory) : base(uiFactory, overlayFactory)
            {
            }
        }

        [Fact]
        public void The_piggy_info_popup_a_feature_asks_for_shows_the_amount_and_ends_on_ok()
        {
            // Its caller is outside the tree: a feature hands its own controller, as this one.
            var controller = _app.Host.Run(() =>
            {
                var host = new HostController(_session.Resolve<IUIFactory>(), _session.Resolve<IOverlayFactory>());
                // The controller gets the root view context and is registered with the
                // orchestrator before it is used.
                host.SetViewContext(_app.Resolve<IModulesOrchestrator>().RootViewContext);
                _app.Resolve<IModulesOrchestrator>().AddController(host);
                return host;
            });
            // The command is asked to show 250000.
            var shown = _app.Host.Run(() => _session.Resolve<ICommandFactory>().Get<IShowPiggyBankInfoPopupCommand>().Execute(controller, 250000, false));

            var popup = Shown<PiggyBankInfoPopup>();
            // The popup's title shows the amount with thousands separators.
            Assert.Equal("250,000", _app.Host.Run(() => popup._titleTxt.TextLineRenderer.Text));
            _app.Host.Run(() => popup._okBtn.Tap());
            FeatureLogin.WaitUntil(() => shown.IsCompleted);
            // Tapping OK completes the command with `true`.
            Assert.True(shown.Result);
        }

        /// <summary>
        /// A recovered purchase with ticket "tx-9", a cost of 0 and 6000 coins added.
        /// </summary>
        private sealed class RecoveredPurchase : BRITEVEX.Payments.API.Model.TransactionStatus.ITransactionStatusModel
        {
            public string TransactionTicket => "tx-9";
            public double Cost => 0;
            public BRITEVEX.Payments.API.Model.PurchaseSpecificInfo PurchaseSpecificInfo { get; } = new BRITEVEX.Payments.API.Model.PurchaseSpecificInfo { coinsAdded = 6000 };
        }

        [Fact]
        public void A_recovered_piggy_purchase_replays_its_break_with_the_coins_it_added()
        {
            _server.Store("payment_pages/MiniPiggyBank", "{\"options\":[{\"pageAttributeId\":78,\"cost\":0,\"currencyId\":0}]}");
            _server.Store("user_score/coins", "1006000");
            // As the payments framework's recovery (outside the tree) hands a purchase paid earlier.
            _app.Host.Run(() => _session.Resolve<ICommandFactory>().Get<IBreakPiggyBankFromRecoveryCommand>().Execute(
                _app.Resolve<IModulesOrchestrator>().RootViewContext,
                new BRITEVEX.Payments.API.Model.PaymentRecoverInfo { Status = new RecoveredPurchase() }, System.Threading.CancellationToken.None));

            var popup = Shown<BuyBreakPiggyBankPopup>();
            // The popup shows the 6000 coins that the recovered purchase added.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._pigCoin.TextLineRenderer.Text) == "6,000");
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => popup._pigBtn.Tap());
                System.Threading.Thread.Sleep(400);
                return _app.Host.Run(() => FeatureLogin.Find<BuyBreakPiggyBankPopup>(Root)) == null;
            }, 30000);
            // The balance ends at the coin score stored for this test, and no new transaction is
            // created.
            FeatureLogin.WaitUntil(() => Balance == 1006000);
            Assert.Empty(_server.RequestsTo("transaction/create"));
        }

        public void Dispose()
        {
            // The session is disposed on the host before the app, and the server after both.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            PlayBillingStandIn.Reset();
            // Environment settings belong to the whole process, so they are cleared for the next
            // test in the collection.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Deletion errors are ignored so that cleanup never fails a test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
