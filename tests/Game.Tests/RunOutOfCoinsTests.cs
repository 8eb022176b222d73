using System;
using System.IO;
using System.Linq;
using Android.BillingClient.Api;
using Autofac;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PaymentPageFacelift.View;
using BRITEVEX.PiggyBank.View;
using BRITEVEX.Machines.UI.Popups.OutOfCoins;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.View;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/Machines/PlayOnLowBet's out-of-coins flow in the running program, for a player of the best-value segment with
    /// the piggy bank: a spin of machine 15 that the balance cannot pay ("PlayOnLowBet"/"RunOutOfCoins") offers coins in
    /// the not-enough-coins popup, whose Buy Coins opens the store's payment page, and, nothing bought there, the piggy
    /// bank's popup.
    /// </summary>
    [Collection("App")]
    public sealed class RunOutOfCoinsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "out-of-coins-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public RunOutOfCoinsTests()
        {
            Machine15.WriteContent(_root);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            PlayBillingStandIn.Reset();
            PlayBillingStandIn.AddProduct("coins_1", "inapp", "$4.99", "USD");
            PlayBillingStandIn.AddProduct("piggy_1", "inapp", "$4.99", "USD");
            // The store's page of one coins card, and the piggy bank's coins and page.
            _server.Store("payment_pages/standardBankOffer", "{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Coins\",\"options\":[" +
                "{\"optionId\":11,\"pageAttributeId\":44,\"paymentPageId\":9,\"cost\":4.99,\"currencyId\":1,\"mobileProductName\":\"coins_1\"," +
                "\"mainBenefits\":[{\"skuId\":0,\"data\":{\"amount\":1000000}}]}]}]}]}");
            _server.Store("v2/7", "{\"balance\":250000,\"goal\":1000000,\"piggyCap\":2000000}");
            _server.Store("v2/7/token", "{\"token\":\"pt-1\"}");
            _server.Store("payment_pages/Piggy", "{\"pageId\":5,\"options\":[{\"optionId\":1,\"pageAttributeId\":77," +
                "\"mobileProductName\":\"piggy_1\",\"cost\":4.99,\"currencyId\":0}]}");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.OutOfCoinsBestValue, GameFeature.Piggy, GameFeature.PiggyBank })
                .GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
        }

        private ContainerNode Screen => ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;

        private T Shown<T>() where T : AbstractNode
        {
            T found = null;
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(Screen))) != null, 30000);
            return found;
        }

        [Fact]
        public void A_spin_the_balance_cannot_pay_opens_the_store_from_the_popup_and_then_the_piggy_bank()
        {
            Machine15.Load(_app, _server, _session, balance: 50);

            // A spin of 100 on a balance of 50: the not-enough-coins popup; the player taps Buy Coins.
            var bus = _app.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
            var popup = Shown<NotEnoughCoinsPopup>();
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(popup, "BuyCoinsBtn").Tap());

            // The store's payment page with its coins card; the player buys nothing and closes it.
            Shown<PaymentPageTemplate.View.PaymentPageTemplateCardView>();
            var page = Shown<PaymentPageFaceliftPopup>();
            _app.Host.Run(() => page.XButton.Tap());

            // Then the piggy bank is offered: its popup with the piggy's coins.
            var piggy = Shown<BuyBreakPiggyBankPopup>();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => piggy._pigCoin.TextLineRenderer.Text) == "250,000");
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<PaymentPageFaceliftPopup>(Screen)));
            Assert.Empty(_server.RequestsTo("purchase/verify"));
            Assert.Empty(_server.RequestsTo("slots/spin"));
            Assert.Equal(50, _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance));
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
