using System;
using System.IO;
using System.Linq;
using System.Web;
using Android.BillingClient.Api;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Pachinko.API.Dto;
using BRITEVEX.Pachinko.API.Model;
using BRITEVEX.Pachinko.Trigger.Service;
using BRITEVEX.Pachinko.View;
using BRITEVEX.Pachinko.View.Popups;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SkuHandler.API.Builder;
using BRITEVEX.SkuHandler.API.Command;
using BRITEVEX.SkuHandler.API.Dto;
using BRITEVEX.SkuHandler.API.Model;
using DynamicConfig;
using EventBus;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json;
using Server;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/Pachinko in the signed-in program: a pachinko board granted as a SKU while a slot is open is opened, its round
    /// asked for at the pachinko service with the board's id, as is a board the recovery lists after login or the level
    /// rush's collected bonus holds or the elevator gave; a ball dropped on the classic or the heat board lands in the
    /// server's bucket; a board's max win is its preview's possible coins; the heat board's tutorial is shown over the
    /// screen that asks for it.
    /// </summary>
    [Collection("App")]
    public sealed class PachinkoTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "pachinko-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public PachinkoTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public void AGrantedBoardIsOpenedWhileASlotIsOpenAndItsRoundAskedForAtTheServer()
        {
            OpenBoardInASlot();

            FeatureLogin.WaitUntil(() => _server.RequestsTo("pachinko/start").Any());
            var request = Assert.Single(_server.RequestsTo("pachinko/start"));
            Assert.Contains("boardId=b-1", request.Body + request.Query);
        }

        [Fact]
        public void ABoardTheRecoveryListsAfterLoginIsOpenedOnTheArenaAndItsRoundAskedForAtTheServer()
        {
            // The recovery service lists the unfinished board (its id after the type's last ':'), asked once the arena is up.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:recovery_service_path", _server.BaseUrl + "recovery/");
            _server.Store("recovery/recoverableTypes", "{\"types\":[\"Pachinko:b-9\"]}");

            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Pachinko, GameFeature.PachinkoEnabled })
                .GetAwaiter().GetResult();

            FeatureLogin.WaitUntil(() => _server.RequestsTo("pachinko/start").Any());
            var request = Assert.Single(_server.RequestsTo("pachinko/start"));
            Assert.Contains("boardId=b-9", request.Body + request.Query);
        }

        [Fact]
        public void ABoardInTheBonusTheLevelRushCollectedIsOpenedOnTheArenaAndItsRoundAskedForAtTheServer()
        {
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Pachinko, GameFeature.PachinkoEnabled })
                .GetAwaiter().GetResult();
            var collected = JsonConvert.DeserializeObject<BRITEVEX.UserBonuses.API.Model.UserBonuses.CollectUserBonusResponse>(
                "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":0,\"skuData\":{\"amount\":500}}},{\"skuUnit\":{\"skuId\":146,\"skuData\":{\"boardId\":\"b-3\"}}}]}");

            // As the level rush's success popup tells the bonus it collected.
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("LevelRushTopic", "LevelRushBonusCollectedEvent", collected));

            FeatureLogin.WaitUntil(() => _server.RequestsTo("pachinko/start").Any());
            var request = Assert.Single(_server.RequestsTo("pachinko/start"));
            Assert.Contains("boardId=b-3", request.Body + request.Query);
        }

        [Fact]
        public void ABonusCollectedAfterTheArenaIsReadyTwiceOpensItsBoardOnce()
        {
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Pachinko, GameFeature.PachinkoEnabled })
                .GetAwaiter().GetResult();
            var collected = JsonConvert.DeserializeObject<BRITEVEX.UserBonuses.API.Model.UserBonuses.CollectUserBonusResponse>(
                "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":146,\"skuData\":{\"boardId\":\"b-3\"}}}]}");

            _app.Host.Run(() => EventBus.Extensions.EventBusServiceExtensions.PublishSimple(_session.Resolve<IEventBusService>(), "BRITEVEX.Arena", "ArenaReady"));
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("LevelRushTopic", "LevelRushBonusCollectedEvent", collected));

            FeatureLogin.WaitUntil(() => _server.RequestsTo("pachinko/start").Any());
            System.Threading.Thread.Sleep(500);
            Assert.Single(_server.RequestsTo("pachinko/start"));
        }

        [Fact]
        public void ABoardTheElevatorGaveIsOpenedOnTheArenaAndItsRoundAskedForAtTheServer()
        {
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Pachinko, GameFeature.PachinkoEnabled })
                .GetAwaiter().GetResult();

            // As the elevator's shows-over screen tells the board its last floor gave.
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.ElevatorMiniGame", "PachinkoReceived", "b-4"));

            FeatureLogin.WaitUntil(() => _server.RequestsTo("pachinko/start").Any());
            var request = Assert.Single(_server.RequestsTo("pachinko/start"));
            Assert.Contains("boardId=b-4", request.Body + request.Query);
        }

        [Fact]
        public void ABallDroppedFromATappedSocketRunsDownTheClassicBoardIntoTheServersBucketAndTheRoundsWinIsShown()
        {
            var root = DropABallOnABoard();

            // The round's result popup, with the green ball's bucket and the round's total.
            (string Green, string Total)? shown = null;
            FeatureLogin.WaitUntil(() => (shown = _app.Host.Run(() => FeatureLogin.Find<PachinkoGameResultPopup>(root) is PachinkoGameResultPopup r
                ? (r._txtGreenWin.TextRenderer.Text, r._txtTotalWin.TextRenderer.Text) : ((string, string)?)null)) != null, 20000);
            var drop = Assert.Single(_server.RequestsTo("pachinko/dropBall"));
            Assert.Contains("socketIndex=2", drop.Path + drop.Query);
            Assert.Equal(("400", "400"), shown);
        }

        [Fact]
        public void ABallDroppedOnTheHeatBoardRunsDownTheBoardTheMediaFolderServesIntoTheServersBucketAndTheRoundsWinIsShown()
        {
            // A board other than the classic one is a web file of the media folder, as are its recorded paths: here the
            // plainest heat board, one plain pin, and the fall from the third socket onto it into bucket 3 (no reward pin hit).
            _server.Store("media/pachinko/board_pachinko-heat/board.json", "{\"gravity\":1000.0,\"simulationWidth\":1100.0,\"pins\":[{\"type\":0,\"id\":0,\"x\":400,\"y\":700,\"rotation\":0}]}");
            _server.Store("media/pachinko/board_pachinko-heat/path2_3_.json", "{\"paths\":[{\"totalTime\":2.191,\"collisions\":[{\"x\":550,\"y\":100.0,\"time\":0,\"pinId\":-1,\"speedX\":0,\"speedY\":0}," +
                "{\"x\":400,\"y\":700,\"time\":1.095,\"pinId\":0,\"speedX\":-45.644,\"speedY\":0}]}]}");
            var root = DropABallOnABoard("pachinko-heat");

            string total = null;
            FeatureLogin.WaitUntil(() => (total = _app.Host.Run(() => FeatureLogin.Find<PachinkoGameResultPopup>(root)?._txtTotalWin.TextRenderer.Text)) != null, 20000);
            Assert.Equal("400", total);
            Assert.Single(_server.RequestsTo("media/pachinko/board_pachinko-heat/path2_3_.json"));
        }

        [Fact]
        public void TheDeluxeRoundOfferedAfterTheRoundsResultIsPaidInTheStoreAndThenAskedForAtTheServer()
        {
            PlayBillingStandIn.Reset();
            PlayBillingStandIn.AddProduct("pachinko_deluxe", "inapp", "$4.99", "USD");
            _server.Store("payment_pages/PachinkoClassicDeluxePreview", "{\"options\":[{\"pageAttributeId\":71,\"optionId\":1,\"paymentPageId\":5," +
                "\"mobileProductName\":\"pachinko_deluxe\",\"cost\":4.99,\"mainBenefits\":[{\"skuId\":\"PachinkoClassicDeluxePack\",\"data\":{\"skuData\":{\"boardId\":\"b-1\"}}}]}]," +
                "\"cardHolders\":[{\"cards\":[{\"benefits\":[]}]}]}");
            _server.Store("pachinko/preview", "{\"boardId\":\"pachinko-classic\",\"balls\":[{\"type\":\"green\"}],\"buckets\":[],\"pins\":[],\"possibleRewards\":[{\"skuId\":0,\"data\":{\"amount\":9000}}]}");
            _server.Store("transaction/create", "{\"result\":\"OK\",\"transactionId\":\"tx-7\"}");
            _server.Store("purchase/verify", "{\"result\":\"OK\"}");
            var root = DropABallOnABoard();
            PachinkoGameResultPopup result = null;
            FeatureLogin.WaitUntil(() => (result = _app.Host.Run(() => FeatureLogin.Find<PachinkoGameResultPopup>(root))) != null, 20000);

            // Collected, the round's result gives way to the deluxe offer at its payment page's price.
            _app.Host.Run(() => result._btnCollect.Tap());
            PachinkoBuyDeluxePopup offer = null;
            FeatureLogin.WaitUntil(() => (offer = _app.Host.Run(() => FeatureLogin.Find<PachinkoBuyDeluxePopup>(root))) != null);
            Assert.Equal("$4.99", _app.Host.Run(() => offer._btnPricetxtPrice.TextLineRenderer.Text));
            Assert.Contains("\"boardId\":\"b-1\"", Assert.Single(_server.RequestsTo("pachinko/preview")).Body);

            PlayBillingStandIn.PayNextPurchase();
            _app.Host.Run(() => offer._btnPricebtnPrice.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("pachinko/start").Count == 2);
            var create = HttpUtility.ParseQueryString(Assert.Single(_server.RequestsTo("transaction/create")).Body);
            Assert.Equal(("71", "PachinkoDeluxePurchase"), (create["page_attribute_id"], create["source"]));
            Assert.Single(_server.RequestsTo("purchase/verify"));
        }

        [Fact]
        public async System.Threading.Tasks.Task ABoardsMaxWinIsTheCoinsOfThePossibleRewardsThePachinkoServicePreviews()
        {
            _server.Store("pachinko/preview", "{\"boardId\":\"pachinko-classic\",\"balls\":[],\"buckets\":[],\"pins\":[]," +
                "\"possibleRewards\":[{\"skuId\":0,\"data\":{\"amount\":25000}},{\"skuId\":0,\"data\":{\"amount\":5000}}]}");
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Pachinko, GameFeature.PachinkoEnabled })
                .GetAwaiter().GetResult();

            // As the level rush asks it for a milestone's board.
            var maxWin = await _session.Resolve<GenericCommandProxy>().Execute<PachinkoPossibleRewardModel, GetPachinkoRewardsCommandParams>(
                "PachinkoTopic", "PachinkoGetMaxWin",
                new GetPachinkoRewardsCommandParams(new PachinkoPreviewRequestDto { skuData = new { boardId = "b-2" } }, default, null, true));

            Assert.Equal((30000d, 0), (maxWin.TotalCoinsCoinsReward, maxWin.JackpotBallsReward));
            Assert.Contains("\"boardId\":\"b-2\"", Assert.Single(_server.RequestsTo("pachinko/preview")).Body);
        }

        [Fact]
        public void TheHeatBoardsTutorialAskedForOverAScreenIsShownThere()
        {
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Pachinko, GameFeature.PachinkoEnabled })
                .GetAwaiter().GetResult();
            var context = _app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext);

            // As the level rush's info popup asks it when its heat info button is pressed.
            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute("PachinkoTopic", "PachinkoShowHeatTutorial", new ShowPachinkoHeatTutorialPrams(context, default)); });

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<PachinkoHeatTutorialPopup>(((ViewContext)context).View)) != null);
        }

        /// <summary>A board (the classic one unless named) opened in a slot, a ball dropped from its third socket into bucket 3; the slot's screen.</summary>
        private ContainerNode DropABallOnABoard(string boardType = "pachinko-classic")
        {
            // The board's round: one green ball; bucket i holds 100(i+1) coins.
            var buckets = string.Join(",", Enumerable.Range(0, 11).Select(i => $"{{\"index\":{i},\"rewards\":[{{\"skuId\":0,\"data\":{{\"amount\":{100 * (i + 1)}}}}}]}}"));
            _server.Store("pachinko/start", "{\"boardId\":\"" + boardType + "\",\"gameId\":\"pg-1\",\"balls\":[{\"type\":\"green\"}],\"buckets\":[" + buckets + "],\"pins\":[],\"totalRewards\":[]}");
            // The board's five sockets; the classic board's layout and recorded paths are the program's own content.
            File.WriteAllText(Path.Combine(_root, "Pachinko/scenePachinkoGame@.object"),
                string.Join("\n", Enumerable.Range(0, 5).Select(i => "Pachinko/gameObject/basketsContainer/basket_" + i)));
            _server.Store("pachinko/dropBall", "{\"dropResult\":{\"dropped\":true,\"type\":\"green\",\"bucketIndex\":3},\"remainingBalls\":[],\"totalRewards\":[{\"skuId\":0,\"data\":{\"amount\":400}}],\"bucketRewards\":[],\"pinRewards\":[]}");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            var root = OpenBoardInASlot();
            PachinkoGamePopup board = null;
            FeatureLogin.WaitUntil(() => (board = _app.Host.Run(() => FeatureLogin.Find<PachinkoGamePopup>(root))) != null);

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => board._basketsContainer.FindById<WidgetNode>("basket_2").Tap());
                return _server.RequestsTo("pachinko/dropBall").Any();
            });
            return root;
        }

        /// <summary>A board granted as a SKU (146) while the machine's slot is open and ready; the slot's screen.</summary>
        private ContainerNode OpenBoardInASlot()
        {
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Pachinko, GameFeature.PachinkoEnabled, GameFeature.PachinkoBasic })
                .GetAwaiter().GetResult();
            var orchestrator = _session.Resolve<ModulesOrchestrator>();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => orchestrator.GetByTag("PachinkoRootController")) != null);
            // The machine's slot controller, bound to its tag as 064's SlotCompositeController does, and the slot ready.
            var screen = _app.Host.Run(() => new ContainerNode(_app.Game) { Id = "slot" });
            _app.Host.Run(() =>
            {
                _session.Resolve<IPachinkoTriggerNotifierService>();
                screen.Initialize();
                var slot = new SlotController();
                slot.SetViewContext(new ViewContext(screen, "slot"));
                slot.Start();
                orchestrator.BindControllerToTag(slot, "SlotController");
                _session.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 15);
            });

            var board = new SkuModel("146", _session.Resolve<ISkuDataBuilder>().BuildSkuData("146", JsonConvert.DeserializeObject<SkuDataDto>("{\"boardId\":\"b-1\"}")));
            // Handled on the game thread, where the board's game runs until it ends.
            _app.Host.Run(() => { _session.Resolve<ISkuHandlerPostProcessorCommand>().Execute(new[] { board }); });
            return screen;
        }

        private sealed class SlotController : ControllerBase
        {
        }

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
