/*
 * Checks the SKU handler in a logged-in session, using SKUs built from JSON by the session's own
 * ISkuDataBuilder. One test reads a caption and icons from the asset pack held by _server. Another
 * runs the post-processing command and watches the balance and bus events. A third shows that the
 * command waits for the boosters refresh to reply. Each test builds its own temporary content
 * root, server, app and session in the constructor and removes them in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.SkuHandler.API.Builder;
using BRITEVEX.SkuHandler.API.Command;
using BRITEVEX.SkuHandler.API.Dto;
using BRITEVEX.SkuHandler.API.Factory;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.TextProvider;
using BRITEVEX.SkuHandler.View;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Serializable;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Utils;
using SF.Common.View.Sprite;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's SkuHandler in the signed-in program: granted goods (SKUs) built from the server's data get their icons and
    /// captions from the "sku_handler_icons" asset pack (the server stand-in), and a grant's post-processing adds coins
    /// to the balance, opens the pachinko board and asks for the card package choice over the bus.
    /// </summary>
    [Collection("App")]
    public sealed class SkuHandlerTests : IDisposable
    {
        /// <summary>
        /// A Guid in "N" format gives every test instance its own folder, so runs never share
        /// content.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "sku-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts its own app and session
        /// here.
        /// </summary>
        public SkuHandlerTests()
        {
            // These settings apply to the whole process, which is why they are cleared in Dispose.
            // The "App" collection keeps these test classes from running at the same time while
            // they are set.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // A constructor can't be async, so the login is awaited by blocking on its result.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Turns a JSON body into a SkuDataDto, runs it through the session's data builder and
        /// pairs the result with the SKU id. The data therefore has the shape the handler gets in
        /// play.
        /// </summary>
        private SkuModel Sku(string skuId, string data) =>
            new SkuModel(skuId, _session.Resolve<ISkuDataBuilder>().BuildSkuData(skuId, JsonConvert.DeserializeObject<SkuDataDto>(data)));

        [Fact]
        public async Task LoadsTheIconsAndCaptionsOfGrantedSkusFromTheirAssetPack()
        {
            // TrimEnd stops a trailing slash on BaseUrl from producing "//cdn".
            var boardUrl = _server.BaseUrl.TrimEnd('/') + "/cdn/board.png";
            _server.Store("cdn/board.png", "BOARD-PNG");
            // The pack has two entries: a type 1 caption template keyed by SKU 0 and a type 2
            // image URL keyed by SKU 146, which points at the file stored above.
            _server.Store("assets", new JArray(new JObject
            {
                ["id"] = "sku_handler_icons",
                ["data"] = new JArray(
                    new JObject { ["name"] = "sku_text_0", ["type"] = 1, ["data"] = "{0} coins" },
                    new JObject { ["name"] = "sku_reward_146", ["type"] = 2, ["data"] = boardUrl })
            }).ToString());
            var coins = Sku("0", "{\"amount\":1500}");
            var board = Sku("146", "{\"boardId\":\"b-9\"}");

            var texts = _session.Resolve<ISkuTextProvider>();
            // Setup loads the pack for these SKUs before GetText can return a caption.
            await texts.Setup(new[] { coins, board });
            // The expected caption is the template "{0} coins" with 1500 in the same shorthand
            // format the provider uses.
            Assert.Equal(string.Format("{0} coins", 1500.0.ToShorthandStringWithFractional(3, 1)), texts.GetText(coins));

            // Icons come back in input order, so icons[0] is the coins SKU and icons[1] is the
            // board.
            var icons = await _session.Resolve<ISkuIconFactory>().CreateManyAsync(new[] { coins, board });

            // The views are read on the app's host thread.
            _app.Host.Run(() =>
            {
                var coinsIcon = Assert.IsType<SkuIconView>(icons[0]);
                Assert.Equal("0", coinsIcon.Id);
                Assert.True(coinsIcon._placeIconContainer.IsInState("Coins"));
                // The pack's image of the board is shown in place of the board kind's own icon.
                var boardIcon = Assert.IsType<SkuIconView>(icons[1]);
                Assert.True(boardIcon._placeIconContainer.IsInState("holder"));
                var image = FeatureLogin.Find<SpriteFrameSheetReferenceNode>(boardIcon, "customImage");
                // The sprite's bytes must be exactly the "BOARD-PNG" text stored for the URL,
                // which shows the image was downloaded from the pack's link.
                Assert.Equal("BOARD-PNG", Encoding.UTF8.GetString(image.SpriteFrameSheet.Data));
            });
            // Setting up captions and creating icons together fetch the pack only once.
            Assert.Single(_server.RequestsTo("assets"));
        }

        [Fact]
        public async Task PostProcessesAGrantByKind()
        {
            var balance = _session.Resolve<IBalance>();
            balance.SetRealBalance(1000);
            var boards = new List<string>();
            var choices = 0;
            var bus = _session.Resolve<IEventBusService>();
            // Both subscriptions end when the using blocks close, after the waits below.
            using (((IEventBusDeserializableSubscriber)bus).SubscribeDeserializableData<Board>("BRITEVEX.Pachinko", "OpenPachinko", b => boards.Add(b.BoardId)))
            using (bus.SubscribeSimple("BRITEVEX.SlotoCards", "SlotoCardsChoosePackage", () => choices++))
            {
                // Two coin grants of the same SKU, a board, a package SKU and SKU 37 are processed
                // in one call.
                await _session.Resolve<ISkuHandlerPostProcessorCommand>().Execute(new[]
                {
                    Sku("0", "{\"amount\":500}"),
                    Sku("0", "{\"amount\":250}"),
                    Sku("146", "{\"boardId\":\"b-1\"}"),
                    Sku("74", "{\"game\":{\"templateId\":\"7\",\"gameType\":\"wild-card\"}}"),
                    Sku("37", "{\"amount\":20}")
                });
                // Bus deliveries may arrive after Execute returns, so the test polls until one
                // board and one package choice are seen.
                FeatureLogin.WaitUntil(() => boards.Count == 1 && choices == 1);
            }

            // 1750 = 1000 + 500 + 250, so both coin grants are added and SKU 37's 20 is not part
            // of the balance.
            Assert.Equal(1750, balance.RealBalance);
            Assert.Equal("b-1", boards.Single());
        }

        [Fact]
        public async Task AGrantOfBoostersAsksTheBoostersFeatureToRefreshAndWaitsForIt()
        {
            var asked = 0;
            // Its task is the reply to the refresh request, so the grant can't finish until the
            // test completes it.
            var refreshed = new TaskCompletionSource<UnitSerializable>();
            var bus = _session.Resolve<IEventBusService>();
            // Answered as the boosters feature answers it.
            using (bus.SubscribeRequest<UnitSerializable, UnitSerializable>("Boosters", "RefreshBoosters", (_, token) =>
                   {
                       asked++;
                       return refreshed.Task;
                   }))
            {
                // Execute is not awaited yet, so the test can check that it is still running.
                var grant = _session.Resolve<ISkuHandlerPostProcessorCommand>().Execute(new[]
                {
                    Sku("26", "{\"amount\":2}"),
                    Sku("35", "{\"amount\":1}")
                });
                FeatureLogin.WaitUntil(() => asked == 1);
                // After the request arrives, a short pause shows the grant is still waiting on the
                // reply and has not finished on its own.
                await Task.Delay(100);
                Assert.False(grant.IsCompleted);

                refreshed.SetResult(new UnitSerializable());
                // WaitAsync throws TimeoutException if the grant still hasn't finished 5 s after
                // the reply.
                await grant.WaitAsync(TimeSpan.FromSeconds(5));
            }

            // Two booster SKUs led to one refresh request, not one per SKU.
            Assert.Equal(1, asked);
        }

        private sealed class Board : IFastDeserializable
        {
            public string BoardId;

            /// <summary>
            /// Reads the board id from the "BoardId" key of the event's data.
            /// </summary>
            public void Deserialize(IDictionary<string, object> data) => BoardId = (string)data["BoardId"];
        }

        public void Dispose()
        {
            // The session is disposed on the host thread before the app it belongs to, then the
            // server is stopped.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException while deleting the folder is ignored, so cleanup can't fail the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
