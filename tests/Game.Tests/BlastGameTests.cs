/*
 * Runs the signed-in app against a local server object whose routes each test fills with JSON
 * answers, then checks which requests the app sends and what it shows. The constructor points the
 * app's settings at a new temporary content root and at the server's base URL before the app
 * starts, stores the clans answer and signs in with the three blast game features. OpenPanel
 * stores the asset pack, progress and board answers and has a left side panel request return the
 * progress panel; OpenBoard taps from that panel through to the board popup. Every read or tap of
 * a scene node goes through _app.Host.Run, and every asynchronous outcome is polled with
 * FeatureLogin.WaitUntil under a timeout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.BlastGame.Tutorial.UI;
using BRITEVEX.BlastGame.UI;
using BRITEVEX.BlastGame.UI.Popups;
using BRITEVEX.BlastGame.UI.ProgressPanel;
using BRITEVEX.BlastGame.UI.ProgressiveJackpot;
using BRITEVEX.BlastGame.Widget;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using BRITEVEX.Widgets.API;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using DynamicConfig;
using Server;
using SF.Common.Controllers.Infra;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's blast game in the signed-in program: its progress panel given to a machine's left side panel, the board
    /// opened from it with its covers and art from the board's assets, and a tile picked on the server, its coins
    /// credited.
    /// </summary>
    [Collection("App")]
    public sealed class BlastGameTests : IDisposable
    {
        /// <summary>
        /// A unique directory per test instance under the temp path, named with a GUID in "N" form
        /// (32 hex digits, no dashes), given to the app as its content root and deleted recursively
        /// in Dispose.
        /// </summary>
        private readonly string _root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "blast-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Started per test instance, so the stored answers and the logged requests of one test
        /// never reach another.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        /// <summary>
        /// Written into the board answer each time OpenPanel stores it; a test that needs another
        /// status sets this first, as the inactive-board test does with INACTIVE.
        /// </summary>
        private string _boardStatus = "NOT_COMPLETED";

        public BlastGameTests()
        {
            // Both settings must be in the environment before TestApp.Start reads them; Dispose
            // clears them again.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The player is in a clan (the clans feature reads it from the clans server), whose wall the game asks.
            _server.Store("clans/public/v2/users/me/clans", "{\"myClan\":{\"clanId\":\"clan-7\",\"role\":\"MEMBER\"}}");
            // Blocks on the asynchronous sign-in; the clans answer is stored just before it. The
            // returned scope is the session whose services (balance, event bus, wall commands) the
            // tests resolve, and Dispose releases it on the host.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone,
                new[] { GameFeature.BlastGame, GameFeature.OfferingBlastGameTutorialButtonInProgressWidget, GameFeature.Clans }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// One asset entry of type 2 whose data is the URL of name.png under the server's img/
        /// route, which OpenPanel fills for every image name it lists.
        /// </summary>
        private string Image(string name) =>
            "{\"name\":\"" + name + "\",\"type\":2,\"data\":\"" + _server.BaseUrl + "img/" + name + ".png\"}";

        /// <summary>
        /// One asset entry of type 1 whose data is the text as given; the text goes in unescaped,
        /// so it must hold no quote or backslash.
        /// </summary>
        private static string Text(string name, string text) => "{\"name\":\"" + name + "\",\"type\":1,\"data\":\"" + text + "\"}";

        /// <summary>
        /// The board of game 5 (two covered tiles; its boards as given) and its art on the server, then its progress panel given
        /// to a machine's left panels; more asset packs may be given.
        /// </summary>
        private BlastGameProgressPanel OpenPanel(string boards, int boardPosition, params string[] packs)
        {
            // Every image the pack names; each one is stored as a short "png" body and listed in
            // the blast_1 pack, so any of these images that the panel, board or tutorial loads
            // gets an answer.
            var images = new[] { "logoUrl", "extraPickIconUrl", "progressIconUrl", "progressPanelTooltipUrl", "backgroundUrl",
                "grandWinIconUrl", "welcomeScreenUrl", "lastBoardPrizeUrl", "cover1", "background", "tutorialPage2ExtraPicksUrl",
                "tutorialPage3PrizeInBoardsProgressUrl", "tutorialPage3PrizeUrl" };
            foreach (var image in images)
                _server.Store("img/" + image + ".png", "png");
            // The blast_1 pack: the images, four texts whose value is their own name, the game
            // name and super win description that the win popups show, and coversConfig (type 3),
            // a JSON string with escaped quotes that puts cover1 on positions 0 and 1. Any extra
            // packs follow, each one after a comma.
            _server.Store("assets", "[{\"id\":\"blast_1\",\"data\":[" + string.Join(",", images.Select(Image)) + "," +
                string.Join(",", new[] { "tutorialPage0CollectItemsName", "tutorialPage3PrizeName", "tutorialPage3BoardsProgress", "boardPreviewTooltipText" }.Select(t => Text(t, t))) +
                "," + Text("blastGameName", "Mega Blast") + "," + Text("superWinDescriptionText", "Last board cleared") +
                ",{\"name\":\"coversConfig\",\"type\":3,\"data\":\"{\\\"covers\\\":[{\\\"coverName\\\":\\\"cover1\\\",\\\"positions\\\":[0,1]}]}\"}]}" +
                string.Concat(packs.Select(p => "," + p)) + "]");
            // Game 5's progress on asset blast_1, PROGRESSING with 3,600 seconds (one hour) to
            // finish and two extra picks; a test that needs another first answer queues it before
            // it calls OpenPanel.
            _server.Store("pick-game/progress", "{\"progressInfoList\":[{\"blastGameId\":5,\"assetId\":\"blast_1\",\"extraPicksAmount\":2," +
                "\"priority\":1,\"status\":\"PROGRESSING\",\"timeToFinishSec\":3600}]}");
            // Board 11 is current at the given position and has two hidden tiles, positions 0 and
            // 1; the tests tap tile 1 as the button item1. With totalBoardsAmount 2, position 2 is
            // the last board.
            _server.Store("pick-game/board", "{\"boards\":" + boards + ",\"currentBoardId\":11,\"currentBoardPosition\":" + boardPosition + "," +
                "\"items\":[{\"position\":0,\"type\":\"HIDDEN\"},{\"position\":1,\"type\":\"HIDDEN\"}],\"blastGameId\":5,\"assetId\":\"blast_1\"," +
                "\"totalBoardsAmount\":2,\"extraPicksAmount\":2,\"status\":\"" + _boardStatus + "\"}");

            // A machine's screen asks for its left panels: the blast game's progress panel is given.
            var request = new GetLeftSidePanelRequest(_app.Resolve<IModulesOrchestrator>().RootViewContext, 42);
            // Published as a machine's screen publishes it; the panel may be added to
            // request.Panels after Publish returns, so the next lines poll for it instead of
            // reading it once.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:LeftSidePanel", "GetLeftSidePanelPlaceHolderContent", request));
            BlastGameProgressPanel panel = null;
            // The assignment inside the condition keeps the panel that was found. The poll reads
            // request.Panels on the host and waits up to 20 seconds.
            FeatureLogin.WaitUntil(() => (panel = _app.Host.Run(() => request.Panels.OfType<BlastGameProgressPanel>().FirstOrDefault())) != null, 20000);
            return panel;
        }

        /// <summary>As OpenPanel, then the board opened from the panel, as the player goes to it.</summary>
        private BlastGamePopup OpenBoard(string boards, int boardPosition, params string[] packs)
        {
            var panel = OpenPanel(boards, boardPosition, packs);
            // Taps the panel's go-to-board button; the board popup is then searched for from the
            // root view, because it does not appear inside the panel.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(panel, "btnGoToBoard").Tap());
            BlastGamePopup board = null;
            FeatureLogin.WaitUntil(() => (board = _app.Host.Run(() => FeatureLogin.Find<BlastGamePopup>(Root()))) != null, 20000);
            return board;
        }

        /// <summary>
        /// The View of the orchestrator's root view context, cast to the concrete ViewContext to
        /// reach it; the tests search for popups from here.
        /// </summary>
        private ContainerNode Root() => ((SF.Common.View.ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        [Fact]
        public void TheBoardOpenedFromTheProgressPanelPaysAPickedTilesCoins()
        {
            // The one pick answer: tile 1 is COINS with a reward of 2,500 coins under SKU "0", and
            // an extra pick is used, leaving one.
            _server.Store("pick-game/pick", "{\"item\":{\"position\":1,\"type\":\"COINS\"},\"extraPicksAmount\":1,\"extraPickUsed\":true," +
                "\"outcome\":\"EXTRA_PICK_REWARD\",\"rewardInfoList\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":2500}}]}");

            // The player goes to the board: its covered tiles are shown.
            var board = OpenBoard("[{\"id\":11},{\"id\":12}]", 1);
            // Tile 1 of the stored board, found inside the board popup by its button name.
            var tile = _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(board, "item1"));
            Assert.True(_app.Host.Run(() => tile.Visible));
            // Exactly one board read so far, and its body carries game 5's id.
            Assert.Contains("blastGameId=5", Assert.Single(_server.RequestsTo("pick-game/board")).Body);

            // A tile picked: the server's pick pays 2,500 coins, credited to the balance.
            var coins = _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance);
            _app.Host.Run(() => tile.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance) == coins + 2500, 20000);
            // The pick is sent once and names the tapped position.
            Assert.Contains("position=1", Assert.Single(_server.RequestsTo("pick-game/pick")).Body);
        }

        /// <summary>The player's run (goal g-1, half done) on the panel; the slot idle: the goal achieved pushed by the server
        /// fills the bar and, with the game available, the board is read and opened by itself.</summary>
        [Fact]
        public void APushedProgressThatFillsTheBarOpensTheBoardWhenTheSlotIsIdle()
        {
            // Goal g-1 of achievement a1 at progress 50 of target 100, so the panel's bar starts
            // half full.
            _server.Store("achievementInfoList", "[{\"achievementId\":\"a1\",\"goalInfoList\":[{\"guid\":\"g-1\",\"status\":\"ACTIVE\"," +
                "\"goal\":\"{\\\"target\\\":100}\",\"userState\":\"{\\\"progress\\\":50}\"}]}]");
            // Queued for one read: status NEW and tied to achievement a1, unlike the PROGRESSING
            // answer that OpenPanel stores.
            _server.Enqueue("pick-game/progress", 200, "{\"progressInfoList\":[{\"blastGameId\":5,\"assetId\":\"blast_1\",\"extraPicksAmount\":2," +
                "\"priority\":1,\"status\":\"NEW\",\"achievementId\":\"a1\",\"timeToFinishSec\":3600}]}");
            var panel = OpenPanel("[{\"id\":11},{\"id\":12}]", 1);
            // At 50 of 100 the bar is not full.
            Assert.False(_app.Host.Run(() => panel.IsProgressBarFull));
            // The slot tells it has nothing going on, as its activities component does.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated",
                new SlotActivityContext(false, false, false, false, false, false, true)));
            // An idle slot alone opens nothing: the board has not been read yet.
            Assert.Empty(_server.RequestsTo("pick-game/board"));

            // The server tells the game is available, then pushes the run's goal achieved.
            _server.Push("messaging", "{\"id\":\"a1\",\"type\":\"blastgames.blastGameAvailable\",\"payload\":{}}");
            // The achieved goal, with progress 100 of target 100, fills the bar; laneId g-1
            // matches the run's goal guid and packageId names the blast achievements.
            _server.Push("messaging", "{\"id\":\"g1\",\"type\":\"RuleEngine.GoalAchieved\",\"payload\":{\"packageId\":\"achievements_blasts\"," +
                "\"laneId\":\"g-1\",\"userState\":\"{\\\"progress\\\":100}\",\"goal\":\"{\\\"target\\\":100}\"}}");

            // The board opens with no tap. The wait allows 30 seconds for both pushes to be
            // handled.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BlastGamePopup>(Root())) != null, 30000);
            Assert.True(_app.Host.Run(() => panel.IsProgressBarFull));
            // First and not Single, because the test does not fix how many board reads the opening
            // makes.
            Assert.Contains("blastGameId=5", _server.RequestsTo("pick-game/board").First().Body);
        }

        [Fact]
        public void AStarThatRestartsTheBoardShowsTheLosePopupWhoseOkClosesTheBoard()
        {
            // Tile 1 is a STAR with outcome RESTART, no extra picks left and no rewards.
            _server.Store("pick-game/pick", "{\"item\":{\"position\":1,\"type\":\"STAR\"},\"extraPicksAmount\":0,\"extraPickUsed\":false," +
                "\"outcome\":\"RESTART\",\"rewardInfoList\":[]}");
            var board = OpenBoard("[{\"id\":11},{\"id\":12}]", 1);

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(board, "item1").Tap());

            // The lose popup appears while the board stays open; the next assertion checks that
            // the board is still found.
            BlastGameLosePopup lose = null;
            FeatureLogin.WaitUntil(() => (lose = _app.Host.Run(() => FeatureLogin.Find<BlastGameLosePopup>(Root()))) != null, 20000);
            Assert.NotNull(_app.Host.Run(() => FeatureLogin.Find<BlastGamePopup>(Root())));
            // The popup's OK button is reached through its _btnOk field; tapping it should close
            // the board as well.
            _app.Host.Run(() => lose._btnOk.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BlastGamePopup>(Root())) == null, 20000);
        }

        /// <summary>An inactive board opens in preview: a touch anywhere shows the go-back popup, whose button closes the board;
        /// later touches reach the closed board no more.</summary>
        [Fact]
        public void AnInactiveBoardClosedFromItsGoBackPopupHearsNoLaterTouch()
        {
            // Set before OpenBoard so that the stored board answer says INACTIVE.
            _boardStatus = "INACTIVE";
            var board = OpenBoard("[{\"id\":11},{\"id\":12}]", 1);
            // The game platform's touch panel; raw releases sent through it land on no particular
            // button.
            var panel = _app.Host.Run(() => board.Game.Platform.TouchPanel);
            // A touch at the origin; for an inactive board a release anywhere is enough.
            var touch = new Monosyne.Input.Touch(Monosyne.Vector2D.Zero);
            BlastGameGoBackPopup goBack = null;
            // Every poll sends the release again, because the board may not be listening when the
            // first one arrives; polling stops once the go-back popup is found.
            FeatureLogin.WaitUntil(() => (goBack = _app.Host.Run(() => { panel.Release(touch, touch); return FeatureLogin.Find<BlastGameGoBackPopup>(Root()); })) != null, 20000);
            // The go-back popup's button, which closes the board.
            _app.Host.Run(() => goBack._btnGoSpin.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BlastGamePopup>(Root())) == null, 20000);

            var heard = 0;
            // The handler is attached after the board has closed and then one more release is
            // sent; heard must stay 0, so the closed board no longer raises InactiveStateClicked.
            _app.Host.Run(() => { board.InactiveStateClicked += () => heard++; panel.Release(touch, touch); });
            Assert.Equal(0, heard);
        }

        /// <summary>The grand prize's win popup shows the board's text and counts up the coins it pays; on the last board
        /// (position 2 of boards 1 and 2) it is the super win popup, with the super win's text.</summary>
        [Theory]
        [InlineData(1, false)]
        [InlineData(2, true)]
        public void AGrandPrizeShowsTheGrandWinPopupOrOnTheLastBoardTheSuperWinPopupWithItsCoins(int boardPosition, bool lastBoard)
        {
            // Tile 1 is the GRAND_PRIZE, paying 50,000 coins.
            _server.Store("pick-game/pick", "{\"item\":{\"position\":1,\"type\":\"GRAND_PRIZE\"},\"extraPicksAmount\":1,\"extraPickUsed\":false," +
                "\"outcome\":\"EXTRA_PICK_REWARD\",\"rewardInfoList\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":50000}}]}");
            // Board ids 1 and 2 with totalBoardsAmount 2, so position 2 makes the board the last
            // one and position 1 does not.
            var board = OpenBoard("[{\"id\":1},{\"id\":2}]", boardPosition);

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(board, "item1").Tap());

            BlastGameBigWinPopup win = null;
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => FeatureLogin.Find<BlastGameBigWinPopup>(Root()))) != null, 20000);
            // Both casts are tried, and the assertion expects the super win popup only on the last
            // board; the other cast is used otherwise.
            var super = win as BlastGameSuperWinPopup;
            var grand = win as BlastGameGrandWinPopup;
            Assert.Equal(lastBoard, super != null);
            var coins = super?._txtCoinsAmount ?? grand._txtCoinsAmount;
            // The amount counts up, so its text is polled until it reads 50,000 with a group
            // separator.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => coins.TextLineRenderer.Text) == "50,000", 20000);
            // Mega Blast is the pack's blastGameName and Last board cleared is its
            // superWinDescriptionText; the super win popup holds its description in a line
            // renderer and the grand win popup in a block renderer.
            Assert.Equal(lastBoard ? "Last board cleared" : "Mega Blast",
                _app.Host.Run(() => super?._txtDescription.TextLineRenderer.Text ?? grand._txtDescription.TextBlockRenderer.Text));
            // Collect on whichever popup is shown should close it.
            _app.Host.Run(() => (super?._btnCollect ?? grand._btnCollect).Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BlastGameBigWinPopup>(Root())) == null, 20000);
        }

        [Fact]
        public void AJackpotBoardShowsItsJackpotFromItsAssetsAndAJackpotWonIsShownUntilCollected()
        {
            // The board's reward holds the progressive jackpot jp-7 (SKU 200004): one jackpot, 100,000 coins, green.
            _server.Store("progressive_jackpot/progress", "{\"jackpots\":[{\"index\":0,\"amount\":100000,\"maxItemsCount\":3,\"currentItemsCount\":2}]}");
            // Bundle b-jp holds one unit of SKU 200004 for jackpot jp-7; board 1 names it below as
            // its final bundle.
            _server.Store("bundles", "[{\"id\":\"b-jp\",\"name\":\"Jackpot\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"200004\",\"multiplier\":1,\"data\":{\"jackpotId\":\"jp-7\"}}]}]");
            // Tile 1 is the JACKPOT; its reward under SKU 216 advances jackpot index 0 and wins
            // 100,000 with bonus bonus-1.
            _server.Store("pick-game/pick", "{\"item\":{\"position\":1,\"type\":\"JACKPOT\"},\"extraPicksAmount\":1,\"extraPickUsed\":false," +
                "\"outcome\":\"EXTRA_PICK_REWARD\",\"rewardInfoList\":[{\"skuId\":\"216\",\"rewardResult\":{\"progressedJackpotIndex\":0," +
                "\"jackpots\":[{\"index\":0,\"amount\":100000}],\"jackpotWin\":{\"rewardAmount\":100000,\"bonusId\":\"bonus-1\"}}}]}");

            // The extra pack's id joins jackpot id jp-7 and index 0; its name, color state green
            // and background are what the board's jackpot holder shows.
            var board = OpenBoard("[{\"id\":1,\"finalBundleId\":\"b-jp\"},{\"id\":2}]", 1,
                "{\"id\":\"progressivejackpot_jp-7_index_0\",\"data\":[" + Text("name", "Mega") + "," + Text("colorState", "green") + "," + Image("background") + "]}");
            JackpotHolderView holder = null;
            FeatureLogin.WaitUntil(() => (holder = _app.Host.Run(() => FeatureLogin.Find<JackpotHolderView>(board))) != null, 20000);
            // The holder shows index 0 in the pack's color state.
            Assert.Equal((0, "green"), _app.Host.Run(() => (holder.JackpotIndex, holder.ColorState)));
            // Jackpot progress is read once, for the jackpot id taken from the board's final
            // bundle.
            Assert.Contains("jackpotId=jp-7", Assert.Single(_server.RequestsTo("progressive_jackpot/progress")).Body);

            // The jackpot symbol picked completes the jackpot: its win popup stays until the player collects.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(board, "item1").Tap());
            BlastGameJackpotWinPopup win = null;
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => FeatureLogin.Find<BlastGameJackpotWinPopup>(Root()))) != null, 20000);
            // The win popup stays until it is collected; its collect button should close it.
            _app.Host.Run(() => win._collectNowBtn.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BlastGameJackpotWinPopup>(Root())) == null, 20000);
        }

        [Fact]
        public void ThePanelsInfoButtonShowsTheTutorialOfThePlayersBoard()
        {
            // Only the panel is opened; the tutorial reads the board itself.
            var panel = OpenPanel("[{\"id\":11},{\"id\":12}]", 1);

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(panel, "btn_info").Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BlastGameTutorialPopup>(Root())) != null, 20000);
            // The tutorial reads the player's board once, for game 5.
            Assert.Contains("blastGameId=5", Assert.Single(_server.RequestsTo("pick-game/board")).Body);
            // The tutorial loads the board's cover art, cover1 from the pack's coversConfig.
            Assert.NotEmpty(_server.RequestsTo("img/cover1.png"));
        }

        [Fact]
        public void TheWidgetGivenToAMachineOpensTheBlastGameTabOfTheLeftPanel()
        {
            // Opened first so that the game's progress and board answers are stored before the
            // widget is asked for.
            OpenPanel("[{\"id\":11},{\"id\":12}]", 1);
            // Collects the widget views that the game registers in reply to the request below.
            var registrator = new Registrator();
            var bus = _session.Resolve<IEventBusService>();
            // Asks for the WidgetType.BastilleGame widget in the MAIN flow, with 42 as passed in
            // the left side panel request.
            _app.Host.Run(() => bus.Publish("Widgets", "GetWidgetContent", new GetWidgetRequest(_app.Resolve<IModulesOrchestrator>().RootViewContext,
                registrator, new[] { WidgetType.BastilleGame }, WidgetFlow.MAIN, 42)));
            FeatureLogin.WaitUntil(() => !registrator.Registered.IsEmpty, 20000);
            // Single requires exactly one registered view, and the cast requires it to be the
            // blast game widget.
            var widget = (BlastGameWidgetView)registrator.Registered.Single();

            LeftPanelType? tab = null;
            // The using disposes the subscription at the end of the test; tab stays null until the
            // bus delivers a click.
            using var clicked = _app.Host.Run(() => bus.Subscribe<LeftPanelType>("BRITEVEX.Machines:LeftSidePanel", "LeftPanelTabClicked", t => tab = t));
            _app.Host.Run(() => widget._xBlastWidgetBtn.Tap());

            // Polled under WaitUntil's default timeout.
            FeatureLogin.WaitUntil(() => tab != null);
            Assert.Equal(LeftPanelType.BlastGame, tab);
        }

        [Fact]
        public void AnExtraPickIsAskedOfTheClansWall()
        {
            // The ask answer gives 60,000 milliseconds until the next ask.
            _server.Store("trade/ask", "{\"timeToNextAskMs\":60000}");
            // Single requires exactly one ask-screen command registered for the blast game
            // feature.
            var command = _session.Resolve<IEnumerable<IOpenWallFeatureAskScreenCommand>>().Single(c => c.Feature == GameFeature.BlastGame);
            var run = _app.Host.Run(() =>
            {
                // A started controller on the root view context serves as the command's parent.
                var parent = new ControllerBase { ViewContext = (SF.Common.View.ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext };
                parent.Start();
                return command.Execute(WallTradeFeatureAskInfoModel.Empty, parent, parent.ViewContext);
            });
            // The returned task is polled to completion instead of awaited.
            FeatureLogin.WaitUntil(() => run.IsCompleted, 20000);

            // Exactly one ask request; its query names the blast feature and item 1.
            var ask = Assert.Single(_server.RequestsTo("trade/ask")).Query;
            Assert.Contains("feature=blast", ask);
            Assert.Contains("itemId=1", ask);
            // No generic error popup is shown after the ask.
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<GenericErrorPopup>(Root())));
        }

        private sealed class Registrator : IWidgetRegistrator
        {
            /// <summary>
            /// Views are queued in registration order; a concurrent queue lets the test poll
            /// IsEmpty while the game enqueues, with no lock.
            /// </summary>
            public System.Collections.Concurrent.ConcurrentQueue<object> Registered { get; } = new System.Collections.Concurrent.ConcurrentQueue<object>();

            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel> =>
                Registered.Enqueue(view);

            /// <summary>
            /// Unregistering is left untracked, because no test checks it.
            /// </summary>
            public void UnregisterWidget(WidgetModelBase model)
            {
            }
        }

        /// <summary>
        /// Releases the session on the host before the app, then stops the server, clears both
        /// settings and removes the temporary root.
        /// </summary>
        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            System.IO.Directory.Delete(_root, true);
        }
    }
}
