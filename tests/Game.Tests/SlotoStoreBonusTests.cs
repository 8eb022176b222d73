using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.SlotoStore.Contracts;
using BRITEVEX.SlotoStore.View;
using BRITEVEX.SlotoStore.View.Tiles;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/SlotoStore's store bonus in the signed-in program: a "storeBonus" tile in the store's grid shows the bonus
    /// the regular bonus service offers while the player has it waiting; tapped, the bonus is collected on the server,
    /// the next bonus is asked for and the tile turns to its collected state with the countdown.
    /// </summary>
    [Collection("App")]
    public sealed class SlotoStoreBonusTests : IDisposable
    {
        /// <summary>
        /// Collect path of the one waiting bonus, whose id is sb-1.
        /// </summary>
        private const string CollectPath = "user_bonuses/sb-1/collect";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "slotostorebonus-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public SlotoStoreBonusTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Both tabs hold a single storeBonus tile. The test switches to coins and takes the
            // first tile found in the bonus state.
            var grid = "{\"tabs\":[{\"tabType\":\"offers\",\"tiles\":[{\"type\":\"storeBonus\",\"size\":\"standard\"}]},{\"tabType\":\"coins\",\"tiles\":[{\"type\":\"storeBonus\",\"size\":\"standard\"}]}]}";
            _server.Store("assets", "[" + Pack("101", "Background", 2, _server.BaseUrl.TrimEnd('/') + "/img/bg.png") + "," + Pack("slotoStoreTemplate", "gridTemplate", 3, grid) + "]");
            _server.Store("img/bg.png", "bg");
            _server.Store("getPaymentPages", "{\"pages\":[" + Page(3, PaymentPageType.ChipBundle) + "," + Page(4, PaymentPageType.Slot) + "," +
                Page(5, PaymentPageType.TimeWellRefueling) + "," + Page(6, PaymentPageType.TimeWellRefuelingMain) + "]}");
            // The regular bonus lists 500 and 250, yet the tile must show 750, the amount of the
            // waiting MultiLineBonus below.
            _server.Store("regular_bonus", "{\"timeToNextBonusInSec\":0,\"skuUnits\":[{\"skuId\":0,\"amount\":500},{\"skuId\":0,\"amount\":250}]}");
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"sb-1\",\"bonusType\":\"MultiLineBonus\",\"skuUnits\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":750}}]}]}");
            _server.Store("payment_pages/PaymentPageV2", "{\"cardHolders\":[]}");
            _server.Store(CollectPath, "{\"skuUnitResults\":[]}");
            _app = TestApp.Start();
            FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new GameFeature[0], GameFeatureString.SlotoStore).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Builds one asset-pack entry: its id plus a one-element data array whose data field is a
        /// string, so the grid JSON ends up nested as escaped text rather than as an object.
        /// </summary>
        private static string Pack(string id, string name, int type, string data) =>
            new JObject { ["id"] = id, ["data"] = new JArray(new JObject { ["name"] = name, ["type"] = type, ["data"] = data }) }.ToString();

        /// <summary>
        /// A payment page with one option costing 4.99 and granting 1000 coins; its product name is
        /// "coins_" followed by the page id.
        /// </summary>
        private static string Page(int id, PaymentPageType type) =>
            "{\"pageId\":" + id + ",\"pageTypeId\":" + (int)type + ",\"options\":[{\"optionId\":1,\"cost\":4.99,\"mobileProductName\":\"coins_" + id +
            "\",\"pageAttributeId\":9,\"bundle\":[{\"latestSkuState\":{\"skuId\":\"0\",\"data\":{\"amount\":1000}}}]}]}";

        /// <summary>
        /// Depth-first walk. A tile is returned without looking inside it, containers are searched
        /// child by child, and any other node yields nothing.
        /// </summary>
        private static IEnumerable<SlotoStoreTile> Tiles(AbstractNode node) =>
            node is SlotoStoreTile tile ? new[] { tile }
            : (node as ContainerNode)?.Children.SelectMany(Tiles) ?? Enumerable.Empty<SlotoStoreTile>();

        /// <summary>
        /// Read on the host thread; null when the tile's state machine has no active state.
        /// </summary>
        private string TileState(SlotoStoreTile tile) => _app.Host.Run(() => tile._tile.StateMachine.ActiveState?.Id);

        [Fact]
        public void TheStoreBonusTileShowsTheBonusAndATapCollectsItAndStartsTheCountdown()
        {
            var context = (ViewContext)_app.Host.Run(() => _app.Resolve<IObservableMachineViewContext>().ViewContext);
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequestSafe<PaymentPageResult>("BRITEVEX.SlotoStore", "OpenSlotoStore",
                new SlotoStoreParameters { ViewContextId = context.Id }));
            SlotoStoreNavigationButton coins = null;
            // Both the coins navigation button and the table must be present before the tap, so
            // the tab switch only happens once the grid exists.
            FeatureLogin.WaitUntil(() => (coins = _app.Host.Run(() => FeatureLogin.Find<SlotoStoreNavigationButton>(context.View, "NavigationBtn_Coins"))) != null
                && _app.Host.Run(() => FeatureLogin.Find<TableNode>(context.View)) != null);
            _app.Host.Run(() => coins._btn.Tap());
            SlotoStoreTile tile = null;
            FeatureLogin.WaitUntil(() => (tile = _app.Host.Run(() => Tiles(context.View).FirstOrDefault(t => t._tile.StateMachine.ActiveState?.Id == "showStoreBonus"))) != null);
            _app.Host.Run(() => Assert.Equal("750", tile._txtAmount.Text));
            Assert.Empty(_server.RequestsTo(CollectPath));

            // The next bonus is an hour away once this one is collected.
            _server.Store("regular_bonus", "{\"timeToNextBonusInSec\":3600,\"skuUnits\":[{\"skuId\":0,\"amount\":750}]}");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            // Snapshot of the regular-bonus requests so far; a later count above it proves the
            // next bonus was asked for after the tap.
            var asked = _server.RequestsTo("regular_bonus").Count;
            _app.Host.Run(() => tile._btnBuy.Tap());

            FeatureLogin.WaitUntil(() => TileState(tile) == "collectedStoreBonus");
            // The collect body is form-encoded, and its bonusType must be the waiting bonus's
            // type.
            Assert.Equal("MultiLineBonus", HttpUtility.ParseQueryString(_server.RequestsTo(CollectPath).Single().Body)["bonusType"]);
            Assert.True(_server.RequestsTo("regular_bonus").Count > asked);

            // A second tap while the countdown runs collects nothing more.
            _app.Host.Run(() => tile._btnBuy.Tap());
            // Idling gives any second collect time to reach the server before the count is
            // checked.
            _app.Host.Idle(300);
            Assert.Single(_server.RequestsTo(CollectPath));
        }

        public void Dispose()
        {
            // No session scope is kept by this class, so only the app and the server are disposed.
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
