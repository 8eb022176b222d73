/*
 * Drives the Snakes and Ladders feature end to end inside a running test app, with every board,
 * progress, asset, wall and messaging reply served by a local test server that each test fills
 * before it signs in. Each test stores a challenge, signs in with the feature's game features,
 * waits for the feature's controllers to register, and then works the UI through event-bus
 * publishes and taps on nodes found by type or id. Panel and popup checks poll the view tree,
 * because nodes appear asynchronously. Server request logs confirm which calls were made and with
 * what query or method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.BoardGame.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Snakes.Contracts;
using BRITEVEX.Snakes.Prizes.UI;
using BRITEVEX.Snakes.View;
using BRITEVEX.Snakes.View.Map;
using BRITEVEX.Snakes.Widget;
using BRITEVEX.Widgets.View.Machines;
using BRITEVEX.Wall;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.API.WallTrade.Models;
using BRITEVEX.Wall.Service;
using BRITEVEX.Wall.WallTrade.Command;
using BRITEVEX.Wall.WallTrade.Model;
using BRITEVEX.Wall.Main.Command;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 128's Snakes and Ladders in the running program, on 122's board engine: the feature started for a player with its
    /// segment, its lobby icon's time, its arena controller, and its machine panel, from which the board opens, the dice
    /// roll, the pawn walks and the prizes show. The board server's answers come from the server stand-in.
    /// </summary>
    [Collection("App")]
    public sealed class SnakesTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own content root under the temp folder, so scene or cache
        /// files from one test never reach another; Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "snakes-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Started before the constructor body runs, so its BaseUrl is ready when the environment
        /// variable below is set.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Set only by LogIn; stays null for a test that never signs in, which is why Dispose
        /// checks it.
        /// </summary>
        private ILifetimeScope _session;

        public SnakesTests()
        {
            // These environment variables are process-wide, so they must be set before
            // TestApp.Start reads them; the shared "App" collection keeps xUnit from running these
            // tests in parallel with other classes that change the same variables.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Caps the wait for board image downloads at 5 so a slow image fetch cannot hold up
            // the board popup for long.
            _app.Resolve<DynamicConfigStore>().Set("snakes:images_download_timeout_sec", 5);
        }

        private IModulesOrchestrator Orchestrator => _app.Resolve<IModulesOrchestrator>();

        private void LogIn(params GameFeature[] more)
        {
            // SnakesAndLadders and snl are always enabled, and any extra features (widgets, for
            // example) are added after them; the login runs synchronously because the constructor
            // and test bodies call it without awaiting.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.SnakesAndLadders, GameFeature.snl }.Concat(more).ToArray()).GetAwaiter().GetResult();
            // LogIn returns only once the panel activation controller is registered under its tag;
            // without this wait, an immediate panel request could find no Snakes handler and get
            // no panel.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("SnakePanelActivationController")) != null);
        }

        /// <summary>The challenge: three boards of 25 cells in 5 columns, the player on the second, at cell 7 with 4 rolls.</summary>
        private void StoreChallenge(int tokens = 4, int boardId = 2, int position = 7)
        {
            // Stored before sign-in so the feature's start-up info call finds an active challenge.
            _server.Store("board_games/snl/info", "{\"timeLeft\":3600000,\"challengeId\":\"c-1\"}");
            // The state places the player on a board and cell with a token count; the tests derive
            // their expectations from these values, for example "4 Rolls Left" from tokens 4 and
            // the 90,000 challenge prize from the top-level rewards.
            _server.Store("board_games/snl/state",
                "{\"challengeId\":\"c-1\",\"assetId\":\"snakes_1\",\"timeLeft\":3600000,\"rewards\":[{\"id\":\"Coins\",\"data\":{\"amount\":90000}}]," +
                "\"boards\":[" + Board(1, "Board 1") + "," + Board(2, "Board 2") + "," + Board(3, "Board 3") + "]," +
                "\"state\":{\"boardId\":" + boardId + ",\"tokens\":" + tokens + ",\"maxTokens\":10,\"position\":" + position + "}}");
            // The progress shows 30 of a 50 goal, which the panel and widget render as 30 / 50 =
            // 60%.
            _server.Store("game_tokens/snl/progress", "{\"tokens\":" + tokens + ",\"maxTokens\":10,\"goal\":{\"amount\":50},\"state\":{\"total\":30}}");
            var image = _server.BaseUrl.TrimEnd('/') + "/cdn/board.png";
            _server.Store("cdn/board.png", "PNG");
            // The asset id "board_" + boardId matches the assetId that Board gives the current
            // board, so the board's two image parts resolve to the stored cdn/board.png.
            _server.Store("assets", new JArray(new JObject
            {
                ["id"] = "board_" + boardId,
                ["data"] = new JArray(new JObject { ["name"] = "part1", ["type"] = 2, ["data"] = image },
                    new JObject { ["name"] = "part2", ["type"] = 2, ["data"] = image })
            }).ToString());
        }

        /// <summary>
        /// Every board has 25 cells in 5 columns, and its coin reward is id × 1000, so board 2
        /// shows 2,000 and board 3 pays 3,000.
        /// </summary>
        private static string Board(int id, string name) =>
            $"{{\"id\":{id},\"name\":\"{name}\",\"assetId\":\"board_{id}\",\"cellsQuantity\":25,\"columnsQuantity\":5,\"coinsMultiplier\":150," +
            $"\"rewards\":[{{\"id\":\"Coins\",\"data\":{{\"amount\":{id * 1000}}}}}]}}";

        /// <summary>The machine 42 asks for its left panels, as its screen does when it opens, and gets the Snakes panel.</summary>
        private SnakeProgressPanel OpenMachine()
        {
            // Machine id 42 is the id the request carries; the Snakes panel answers on it.
            var request = new GetLeftSidePanelRequest(Orchestrator.RootViewContext, 42);
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:LeftSidePanel", "GetLeftSidePanelPlaceHolderContent", request));
            // Waits for exactly one panel, so a second panel from another feature would make this
            // helper time out instead of returning the wrong one.
            FeatureLogin.WaitUntil(() => request.Panels.Count == 1);
            return Assert.IsType<SnakeProgressPanel>(request.Panels[0]);
        }

        private T Shown<T>() where T : AbstractNode
        {
            T found = null;
            // Searches the whole root view for the first node of type T, polling for up to 10000
            // because popups appear after async loading; the assignment inside the lambda keeps
            // the last non-null result.
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(((ViewContext)Orchestrator.RootViewContext).View))) != null, 10000);
            return found;
        }

        /// <summary>
        /// The lookup and the read both run inside Host.Run so the view tree is read on the app
        /// host, not on the test thread.
        /// </summary>
        private string Text(AbstractNode node, string id) => _app.Host.Run(() => FeatureLogin.Find<AbstractTextRendererNode>(node, id).TextRenderer.Text);

        /// <summary>
        /// Finds the widget by id under the given node and taps it on the host; Find is assumed to
        /// locate it, so a missing id fails inside the call.
        /// </summary>
        private void Tap(AbstractNode node, string id) => _app.Host.Run(() => FeatureLogin.Find<WidgetNode>(node, id).Tap());

        [Fact]
        public async Task The_feature_starts_for_its_segment_and_reports_the_lobby_icons_time_left()
        {
            StoreChallenge();
            LogIn();

            var icon = await _app.Host.Run(() => _app.Resolve<IEventBusService>()
                .PublishRequestSafe<SnakesLobbyIconData>("BRITEVEX.Snakes", "UpdateSnakesLobbyIcon", new UnitSerializable()));

            // The stored timeLeft is 3600000; the range allows it to have dropped by up to 10000
            // between storing and the icon request.
            Assert.InRange(icon.ExpirationTime, 3590000, 3600000);
            // The info call must carry the signed-in user's id in its query.
            Assert.Contains("user_id=7", _server.RequestsTo("board_games/snl/info").Last().Query);

            // The lobby's arena, up since the sign-in, has had the feature make its arena controller.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("SnakeArenaController")) != null);
        }

        [Fact]
        public void A_feature_refreshed_by_a_purchase_reloads_the_machines_left_panel_only_inside_a_machine()
        {
            StoreChallenge();
            LogIn();
            var bus = _app.Resolve<IEventBusService>();
            var reloads = 0;
            // The subscription lives only inside this using block, so reloads counts only the two
            // refreshes below.
            using (_app.Host.Run(() => bus.SubscribeSimple("BRITEVEX.Machines:LeftSidePanel", "LeftPanelReload", () => reloads++)))
            {
                // In the lobby, the purchase refresh must not reload the machine's left panel.
                _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby);
                _app.Host.Run(() => bus.PublishSimple("InApps", "RefreshFeatureByInApp"));
                Assert.Equal(0, reloads);

                // Switching to the machine state makes the same refresh trigger exactly one
                // reload.
                _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine);
                _app.Host.Run(() => bus.PublishSimple("InApps", "RefreshFeatureByInApp"));
                Assert.Equal(1, reloads);
            }
        }

        [Fact]
        public void The_widget_in_a_machines_widgets_panel_shows_the_goals_progress_and_opens_the_snakes_panel()
        {
            StoreChallenge();
            // One widget with id 2 is listed; no feature is forced.
            _server.Store("widgets", "{\"widgetsList\":[{\"id\":2,\"priority\":1}],\"forcedFeatureId\":0}");
            LogIn(GameFeature.InAppWidgets, GameFeature.Widgets);
            // Registers machine 42 under the "slots" type so the widgets panel has a machine to
            // belong to.
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(new[] { new MachineModel(new MachineDto { id = 42, name = "Machine 42" }) }, "slots");
            // The widgets panel is served only after its activation controller registers, so the
            // panel request waits for it first.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("WidgetActivationController")) != null);
            var request = new GetLeftSidePanelRequest(Orchestrator.RootViewContext, 42);
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:LeftSidePanel", "GetLeftSidePanelPlaceHolderContent", request));
            WidgetsPanelView panel = null;
            // OfType is used because, with widgets on, the request may also collect other panels;
            // the Snakes progress panel is not the one wanted here.
            FeatureLogin.WaitUntil(() => (panel = request.Panels.OfType<WidgetsPanelView>().FirstOrDefault()) != null);
            SnakesWidgetView widget = null;
            // The Snakes widget is found among the children of the panel's scroll-area table;
            // polling allows for the widget list to build.
            FeatureLogin.WaitUntil(() => (widget = _app.Host.Run(() => FeatureLogin.Find<TableNode>(panel.ScrollArea).Children.OfType<SnakesWidgetView>().FirstOrDefault())) != null, 10000);

            // 60% comes from the stored progress, total 30 of goal 50.
            FeatureLogin.WaitUntil(() => Text(widget, "counter") == "60%", 10000);
            var opened = new List<LeftPanelType>();
            using (_app.Host.Run(() => _app.Resolve<IEventBusService>().Subscribe<LeftPanelType>("BRITEVEX.Machines:LeftSidePanel", "LeftPanelTabClicked", opened.Add)))
            {
                Tap(widget, "SnlWidgetBtn");
                FeatureLogin.WaitUntil(() => opened.Count == 1);
            }
            // Tapping the widget's button must ask the machine screen to open the Snakes tab.
            Assert.Equal(LeftPanelType.Snakes, opened[0]);
        }

        [Fact]
        public void The_machine_panel_shows_the_rolls_and_opens_the_board_where_a_roll_walks_the_pawn_and_shows_its_prize()
        {
            StoreChallenge();
            LogIn();
            var panel = OpenMachine();
            // Tokens 4 from the stored state reach the panel as "4"; the wait covers the async
            // state load.
            FeatureLogin.WaitUntil(() => Text(panel, "DiceRollsTxt") == "4");
            Assert.Equal("60%", Text(panel, "PercentTxt"));

            Tap(panel, "ProgressionBoardBtn");
            var board = Shown<SnakeBoardPopup>();
            var dice = Shown<MovementControl>();
            Assert.Equal("4 Rolls Left", Text(dice, "RollsTxt"));
            // Board 2's reward is 2 × 1000, shown with a thousands separator.
            Assert.Equal("2,000", Text(Shown<SnakeBoardTopPanel>(), "AmountTxt"));
            var pawn = Shown<SnakePawnItem>();
            // Before any roll the pawn's UserItem sits in its Static state.
            Assert.True(_app.Host.Run(() => FeatureLogin.Find<ControlNode>(pawn, "UserItem").IsInState("Static")));

            // Queued for the next play call on board 2: from cell 7 the wedge value 3 moves the
            // pawn to cell 10, tokens drop to 3, and a 500-coin mid-board prize is paid.
            _server.Enqueue("board_games/snl/2/play", 200,
                "{\"startPosition\":7,\"wedge\":{\"id\":3,\"value\":3},\"checkpoints\":[],\"tokens\":3,\"timestamp\":77," +
                "\"rewards\":[{\"source\":\"MidBoard\",\"sku\":{\"id\":\"Coins\",\"data\":{\"amount\":500}}}]}");
            CoinsFlyFixedAnimationParameters fly = null;
            // Captures the coin-fly parameters so the test can tell when the collect tap started
            // the animation.
            using (_app.Host.Run(() => _app.Resolve<IEventBusService>().Subscribe<CoinsFlyFixedAnimationParameters>("BRITEVEX.Arena:Coins", "StartCoinsAnimation", p => fly = p)))
            {
                // The roll posts to board 2's play endpoint and takes the queued answer.
                Tap(dice, "RollButton");

                var prize = Shown<SnakeMidBoardCoinsPrizePopup>();
                // The prize popup shows the mid-board reward amount from the play answer.
                Assert.Equal("500", Text(prize, "RewardAmountTxt"));
                // The pawn walked its three cells and landed before the prize came.
                Assert.True(_app.Host.Run(() => FeatureLogin.Find<ControlNode>(pawn, "UserItem").IsInState("FinishAnimation")));

                // Collecting starts the coin fly; the popup stays until the test publishes the
                // animation's end, as the arena would.
                Tap(prize, "CollectBtn");
                FeatureLogin.WaitUntil(() => fly != null);
                _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Arena:Coins", "CoinsAnimationFinished"));
                // The popup leaves the view only after CoinsAnimationFinished.
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<SnakeMidBoardCoinsPrizePopup>(((ViewContext)Orchestrator.RootViewContext).View)) == null);
            }
            // The dice control updates to the play answer's tokens, 3.
            FeatureLogin.WaitUntil(() => Text(dice, "RollsTxt") == "3 Rolls Left");
            // Exactly one play request was made, sent as a POST.
            Assert.Equal("POST", _server.RequestsTo("board_games/snl/2/play").Single().Method);
            // The board stays open after a mid-board prize.
            Assert.False(board.IsClosed);
        }

        [Fact]
        public void A_promo_choice_won_on_the_board_opens_the_poll_assigned_to_snakes()
        {
            StoreChallenge();
            LogIn();
            _server.Store("promotions", "{}");
            _server.Store("polls/p1", "{\"id\":\"p1\",\"choices\":[],\"choicesLimit\":1,\"hasVoted\":false,\"hasDefaultChoices\":true,\"data\":{}}");
            var panel = OpenMachine();
            FeatureLogin.WaitUntil(() => Text(panel, "DiceRollsTxt") == "4");
            Tap(panel, "ProgressionBoardBtn");
            var dice = Shown<MovementControl>();
            Shown<SnakePawnItem>();
            _server.Enqueue("board_games/snl/2/play", 200,
                "{\"startPosition\":7,\"wedge\":{\"id\":3,\"value\":3},\"checkpoints\":[],\"tokens\":3,\"timestamp\":77,\"rewards\":[" +
                "{\"source\":\"MidBoard\",\"sku\":{\"id\":\"Coins\",\"data\":{\"amount\":500}}}," +
                "{\"source\":\"MidBoard\",\"sku\":{\"id\":\"ChooseYourPromo\",\"data\":{\"pollId\":\"p1\"}}}]}");
            Tap(dice, "RollButton");
            var prize = Shown<SnakeMidBoardCoinsPrizePopup>();

            // While the prizes show, the poll service assigns the player a poll for another feature, then one for Snakes.
            _server.Push("messaging", "{\"id\":\"pl0\",\"type\":\"polls.assignment\",\"payload\":{\"poll\":{\"id\":\"p0\",\"data\":{\"triggerType\":\"ADV\"}}}}");
            // Two poll assignments arrive over the messaging socket: p0 for another trigger type
            // and p1 for SNL.
            _server.Push("messaging", "{\"id\":\"pl1\",\"type\":\"polls.assignment\",\"payload\":{\"poll\":{\"id\":\"p1\",\"data\":{\"triggerType\":\"SNL\"}}}}");
            // Waits until the socket log holds the pl1 message, so both assignments have been sent
            // before the prize is collected.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("messaging").Any(r => r.Method == "WS" && r.Body.Contains("pl1")), 10000);
            Tap(prize, "CollectBtn");
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Arena:Coins", "CoinsAnimationFinished"));

            // Collecting the prizes, the coins and then the promo choice, must fetch poll p1, the
            // one assigned to Snakes.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("polls/p1").Any(), 10000);
            // The assignment for another feature must not be fetched.
            Assert.Empty(_server.RequestsTo("polls/p0"));
        }

        [Fact]
        public void A_roll_that_finishes_the_last_board_pays_its_prize_and_opens_the_finished_map_with_the_challenges_prize()
        {
            // The player starts on board 3, the last of the three, at cell 22.
            StoreChallenge(boardId: 3, position: 22);
            LogIn();
            var panel = OpenMachine();
            FeatureLogin.WaitUntil(() => Text(panel, "DiceRollsTxt") == "4");
            Tap(panel, "ProgressionBoardBtn");
            var dice = Shown<MovementControl>();
            Shown<SnakePawnItem>();

            // From 22 a roll of 3 reaches cell 25, the board's last cell (cellsQuantity 25), so
            // the answer pays the board's Final prize and the whole challenge's prize.
            _server.Enqueue("board_games/snl/3/play", 200,
                "{\"startPosition\":22,\"wedge\":{\"id\":3,\"value\":3},\"checkpoints\":[],\"tokens\":3,\"timestamp\":77,\"rewards\":[" +
                "{\"source\":\"Final\",\"sku\":{\"id\":\"Coins\",\"data\":{\"amount\":3000}}}," +
                "{\"source\":\"Challenge\",\"sku\":{\"id\":\"Coins\",\"data\":{\"amount\":90000}}}]}");
            Tap(dice, "RollButton");

            // The final-board popup comes first and shows board 3's 3,000.
            var final = Shown<SnakeFinalCoinsPrizePopup>();
            Assert.Equal("3,000", Text(final, "RewardAmountTxt"));
            // After collect-and-play and the coin animation's end, the challenge prize is shown
            // next.
            Tap(final, "CollectAndPlayBtn");
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Arena:Coins", "CoinsAnimationFinished"));

            var prize = Shown<SnakeChallengePrize>();
            // The challenge prize matches the 90000 stored in the challenge's rewards.
            Assert.Equal("90,000", Text(prize, "RewardAmountTxt"));
        }

        [Fact]
        public void Rolls_received_in_a_machine_show_their_popup_whose_play_button_opens_the_board()
        {
            StoreChallenge();
            LogIn();
            var panel = OpenMachine();
            FeatureLogin.WaitUntil(() => Text(panel, "DiceRollsTxt") == "4");

            // A TokensReceived push raises the rolls to 6 while the player is in the machine.
            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"BoardGame.TokensReceived\",\"payload\":" +
                "{\"tokens\":6,\"maxTokens\":10,\"timestamp\":5,\"source\":\"spins\",\"sourceId\":\"e-1\",\"type\":\"snl\"}}");

            var popup = Shown<DiceReceivedPopup>();
            // The popup shows the new count.
            Assert.Equal("6 Rolls", Text(popup, "RollsLeftTxt"));
            // The machine panel picks up the same count without another state fetch.
            Assert.Equal("6", Text(panel, "DiceRollsTxt"));
            Tap(popup, "LetsPlayBtn");
            Shown<SnakeBoardPopup>();
            // Opening the board from the popup closes the popup.
            Assert.True(popup.IsClosed);
        }

        [Fact]
        public void The_boards_map_button_opens_the_map_of_the_challenge_whose_info_button_plays_the_video_tutorial()
        {
            StoreChallenge();
            LogIn();
            // The tutorial video file name must be set for the map's info button to have a video
            // to play.
            _app.Resolve<DynamicConfigStore>().Set("snakes:video_tutorial_file_name", "snakes.mp4");
            var panel = OpenMachine();
            FeatureLogin.WaitUntil(() => Text(panel, "DiceRollsTxt") == "4");
            Tap(panel, "ProgressionBoardBtn");
            var board = Shown<SnakeBoardPopup>();

            // The board's top-panel progression button swaps the board for the challenge map.
            Tap(Shown<SnakeBoardTopPanel>(), "ProgressionBtn");

            var map = Shown<SnakeMap>();
            // The board closes when the map opens.
            Assert.True(board.IsClosed);
            // The map's amount is rendered inside its "Amount" render target; it shows the
            // challenge's 90,000 prize.
            Assert.Equal("90,000", Text(_app.Host.Run(() => FeatureLogin.Find<RenderTargetNode>(map, "Amount")), "AmountTxt"));
            Tap(map, "InfoButton");
            // The info button opens the in-app video popup, found by its container id.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ContainerNode>(((ViewContext)Orchestrator.RootViewContext).View, "InAppVideoPopup")) != null);
        }

        [Fact]
        public void A_dice_roll_asked_of_the_clan_by_a_player_in_no_clan_shows_the_error_popup()
        {
            StoreChallenge();
            LogIn();
            // The clan wall's trade container opens the picked feature's ask screen through the wall's command, which
            // finds the Snakes ask among the features' ask commands.
            var ask = _session.Resolve<IWallOpenFeatureForAskCommand>();
            // The ask command needs a controller to open its screens from; the Snakes panel
            // controller is used.
            var controller = (ControllerBase)_app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("SnakePanelActivationController"));

            // Asks for the snl feature's item 1 from the wall, with the whole date range open; no
            // clan users are set up for this player, so the ask ends in the generic error popup.
            _app.Host.Run(() => ask.Execute(new WallTradeFeatureAskInfoModel("snl", DateTime.MinValue, "snake_wall_trade", 1, 0, DateTime.MaxValue),
                controller, Orchestrator.RootViewContext));

            Shown<GenericErrorPopup>();
        }

        [Fact]
        public async Task A_clan_mates_dice_request_post_shows_the_players_rolls_and_a_dice_is_sent_for_it()
        {
            StoreChallenge();
            LogIn();
            // Points the wall client at the test server's wall/ path.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:wall_server_path", _server.BaseUrl + "wall/");
            // The clan has two members: the player (id 7) and the admin with id 5, who sends the
            // request below.
            _session.Resolve<IWallUsersInfoService>().SetUsers("clan-1", new[]
            {
                new WallUserModel("Me", "7", WallUserRole.Member, true, ""),
                new WallUserModel("Anna", "5", WallUserRole.Admin, false, ""),
            });
            // The trade art asset gives each of the wall's trade-request text names a text entry,
            // so the post can build its texts.
            _server.Store("assets", new JArray(new JObject
            {
                ["id"] = "trade-art",
                ["data"] = new JArray(WallAssetsConst.TradeRequestTexts.Select(name => new JObject { ["name"] = name, ["type"] = 1, ["data"] = name }))
            }).ToString());
            // One trade request in the COMMON channel from user 5 for the snl feature's item 1,
            // with order id o-1.
            _server.Store("wall/messages", "{\"wallId\":\"clan-1\",\"serverTimestampMs\":1000,\"messages\":[{\"messageId\":\"m-t\",\"channel\":\"COMMON\"," +
                "\"messageType\":\"TradeRequest\",\"timestampMs\":500,\"senderUserId\":5,\"assetId\":\"trade-art\"," +
                "\"payload\":{\"feature\":\"snl\",\"itemId\":1,\"requesterUserId\":5,\"orderId\":\"o-1\",\"expirationTs\":3601000}}]}");
            // The send call answers with no rewards.
            _server.Store("wall/trade/send", "{\"rewards\":[]}");

            var page = await _session.Resolve<IGettingWallMessageService>().GetWallMessage("clan-1", new[] { "COMMON" });

            var post = Assert.IsType<WallTradeSnakeRequestModel>(Assert.Single(page.Messages));
            // The post resolves its sender from the clan list by user id 5, and its amount is the
            // player's 4 rolls from the stored state.
            Assert.Equal(("Anna", "1 Dice Roll", 4L), (post.UserModel.Name, post.FeatureInfoModel.Title, post.FeatureInfoModel.ItemAmountModel.Amount));

            await _app.Host.Run(() => _session.Resolve<IWallSendTradeItemCommand>().Execute(post, Orchestrator.RootViewContext));

            // Sending posts exactly one request carrying the post's order id.
            Assert.Contains("orderId=o-1", Assert.Single(_server.RequestsTo("wall/trade/send")).Query);
            Assert.False(post.TradeResult.IsWithError);
        }

        public void Dispose()
        {
            // The session scope is disposed on the host before the app that owns it.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // Deleting the temp root is best effort; an IOException, such as a file still held
            // open, is ignored so cleanup cannot fail the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
