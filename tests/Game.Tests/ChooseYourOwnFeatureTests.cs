using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.ChooseYourOwnFeature.View;
using EventBus;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's choose-your-own-feature store in the signed-in program: the feature info's buy opens the store with the
    /// free-spins modes its dynamic assets list.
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
            foreach (var scene in new[] { "LucysCruise/sceneLC@.object", "LucysCruise/sceneButtonsItems.object" })
            {
                var file = Path.Combine(_root, scene);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "");
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        private static string Pack(string id, string name, string json) =>
            new JObject { ["id"] = id, ["data"] = new JArray(new JObject { ["name"] = name, ["type"] = 3, ["data"] = json }) }.ToString();

        [Fact]
        public void BuyFromTheFeatureInfoOpensTheStoreWithTheModesItsAssetsList()
        {
            // Two free-spins modes (the Chicago and Rio pages), the first with multipliers.
            _server.Store("assets", "[" +
                Pack("FBLC_Store", "FBLC_StoreConfig", "{\"FreeSpinModes\":[{\"pageId\":300,\"newLabel\":true},{\"pageId\":301,\"newLabel\":false}],\"ModesWithMultipliers\":[0]}") + "," +
                Pack("FBLC_MultipliersToSku", "MultiplierOptions", "{\"X2X3X4\":[11],\"X2X4X6\":[12],\"X4X6X8\":[13]}") + "]");

            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("FeatureInfo", "Buy", "LucysCruise"));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => View().FindByType<ChooseYourOwnFeaturePopup>().Any()), 10000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => View().FindByType<ChooseYourOwnFeatureSelectorItemView>().Count()) == 2, 10000);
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
