using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoStore.Contracts;
using BRITEVEX.SlotoStore.View;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/SlotoStore in the signed-in program: asked on the bus ("BRITEVEX.SlotoStore"/"OpenSlotoStore") by a view
    /// context, the store reads its layout from its dynamic asset pack and its coins pages from the server, and its popup
    /// comes up on that view context.
    /// </summary>
    [Collection("App")]
    public sealed class SlotoStoreTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "slotostore-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public SlotoStoreTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.SlotoStore");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            var grid = "{\"tabs\":[{\"tabType\":\"coins\",\"tiles\":[{\"type\":\"paymentPage.coins\",\"size\":\"standard\",\"optionsAmount\":1}]}]}";
            _server.Store("assets", "[" + Pack("101", "Background", 2, "http://cdn/bg.png") + "," + Pack("slotoStoreTemplate", "gridTemplate", 3, grid) + "]");
            _server.Store("getPaymentPages", "{\"pages\":[{\"pageId\":3,\"pageTypeId\":" + (int)BRITEVEX.Payments.API.Model.PaymentPageType.ChipBundle +
                ",\"options\":[{\"optionId\":1,\"cost\":4.99,\"mobileProductName\":\"coins_1\",\"pageAttributeId\":9," +
                "\"bundle\":[{\"latestSkuState\":{\"skuId\":\"0\",\"data\":{\"amount\":100000}}}]}]}]}");
            _app = TestApp.Start();
            FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new GameFeature[0], GameFeatureString.SlotoStore).GetAwaiter().GetResult();
        }

        private static string Pack(string id, string name, int type, string data) =>
            new JObject { ["id"] = id, ["data"] = new JArray(new JObject { ["name"] = name, ["type"] = type, ["data"] = data }) }.ToString();

        private ContainerNode Root => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        [Fact]
        public void OpensTheStoreOnTheViewContextThatAsks()
        {
            var root = _app.Resolve<IModulesOrchestrator>().RootViewContext;
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequestSafe<PaymentPageResult>("BRITEVEX.SlotoStore", "OpenSlotoStore",
                new SlotoStoreParameters { ViewContextId = root.Id }));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<SlotoStorePopup>(Root)) != null);
            Assert.NotEmpty(_server.RequestsTo("getPaymentPages"));
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
