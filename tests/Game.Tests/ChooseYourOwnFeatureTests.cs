using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.ChooseYourOwnFeature.View;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.Segmentation.API;
using EventBus;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's choose-your-own-feature store in the signed-in program: the feature info's buy opens the store with the
    /// free-spins modes its dynamic assets list; a mode picked is priced from its payment page and bought with the
    /// internal currency.
    /// </summary>
    [Collection("App")]
    public sealed class ChooseYourOwnFeatureTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "cyof-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public ChooseYourOwnFeatureTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.SlotoBucks }).GetAwaiter().GetResult();
            // The player's internal currency (10007, what the store prices in) reaches the balance as the server pushes it.
            var balances = _session.Resolve<ISecondCurrencyBalanceService>();
            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"ips.balance.update\",\"payload\":{\"delta\":0,\"newBalance\":50," +
                "\"timestamp\":1000,\"currencyId\":10007,\"eventType\":\"PURCHASE\"}}");
            FeatureLogin.WaitUntil(() => balances.GetCurrencyBalance((CurrencyId)10007) == 50);
        }

        private static string Pack(string id, string name, string json) =>
            new JObject { ["id"] = id, ["data"] = new JArray(new JObject { ["name"] = name, ["type"] = 3, ["data"] = json }) }.ToString();

        [Fact]
        public void BuyFromTheFeatureInfoOpensTheStoreWhereAModesFreeSpinsArePricedAndBought()
        {
            // Two free-spins modes (the Chicago and Rio pages), the second with multipliers.
            _server.Store("assets", "[" +
                Pack("FBLC_Store", "FBLC_StoreConfig", "{\"FreeSpinModes\":[{\"pageId\":300,\"newLabel\":true},{\"pageId\":301,\"newLabel\":false}],\"ModesWithMultipliers\":[1]}") + "," +
                Pack("FBLC_MultipliersToSku", "MultiplierOptions", "{\"X2X3X4\":[11],\"X2X4X6\":[12],\"X4X6X8\":[13]}") + "]");

            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("FeatureInfo", "Buy", "LucysCruise"));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => View().FindByType<ChooseYourOwnFeaturePopup>().Any()), 10000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => View().FindByType<ChooseYourOwnFeatureSelectorItemView>().Count()) == 2, 10000);

            // The Chicago mode sells 10, 20 or 30 free spins; the player picks it, and its 10 spins cost 40 of the 50 held.
            _server.Store("payment_pages/ChicagoSpecialOffer", "{\"cardHolders\":[" + string.Join(",", new[] { 10, 20, 30 }.Select((spins, i) =>
                "{\"positionId\":" + (i + 1) + ",\"cards\":[{\"options\":[{\"pageAttributeId\":" + (501 + i) + ",\"cost\":" + (40 + 30 * i) +
                ",\"currencyId\":10007,\"mainBenefits\":[{\"skuId\":\"FreeSpins\",\"data\":{\"spinsAmount\":" + spins + "}}]}]}]}")) + "]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            _app.Host.Run(() => View().FindByType<Monosyne.Scene.V3.Widgets.TableNode>().Single().TouchUpRow(0));
            // Once the mode is priced (its 10 spins, 40), the player taps the buy button.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => View().FindByType<ChooseYourOwnFeaturePopup>().Single()._featureValueTxt.TextRenderer.Text) == "40", 10000);
            _app.Host.Run(() => View().FindByType<ChooseYourOwnFeaturePopup>().Single().BuyButton.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("second_currency/buy").Count > 0, 10000);
            var buy = Uri.UnescapeDataString(_server.RequestsTo("second_currency/buy").Single().Body);
            Assert.Contains("page_attribute_id=501", buy);
            Assert.Contains("source=IslandsStore", buy);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => !View().FindByType<ChooseYourOwnFeaturePopup>().Any()), 10000);
        }

        /// <summary>What the feature starters show on: the modules orchestrator's root view context.</summary>
        private Monosyne.Scene.V3.ContainerNode View() =>
            ((SF.Common.View.ViewContext)_app.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
