/*
 * Each test starts the app against a local game server, points the bingo and collectibles service
 * paths at it, logs in with the bingo segment feature, and seeds default routes: introduction
 * already seen, a nine-card album 5 and empty assets. A test then stores a board state and
 * optional bonuses, runs the open command through Open, and waits for a view of the expected type.
 * It checks server requests, view texts or the balance. Every view read or tap runs inside
 * _app.Host.Run, and waits poll with FeatureLogin.WaitUntil. Dispose tears down the session, app
 * and server, clears the environment variables, and deletes the temp folder in that order.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.View;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.View;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.View;
using DynamicConfig;
using BRITEVEX.EventBusExtensions.Commands;
using Monosyne.Scene.V3.Widgets;
using Server;
using EventBus;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.CommonViews.Popups;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 123's card bingo board opened from the started program ("BRITEVEX.SlotoCardsBingo"/"OpenSlotoCardsBingo"): the
    /// board shown with its cards (EvteriaCardsBingo's board presenter), and a completed line's reward loaded from the
    /// player's bonuses, collected on the player's tap and credited to the balance (RaldaLin).
    /// </summary>
    [Collection("App")]
    public sealed class CardsJobs2Tests : IDisposable
    {
        /// <summary>
        /// A fresh GUID keeps each test instance's content root separate; Dispose deletes the
        /// folder.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "cards-jobs2-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public CardsJobs2Tests()
        {
            // Both variables are set before TestApp.Start so the app picks them up when it starts;
            // Dispose clears them so the next test class does not inherit them.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // These keys are set after start but before login, so the feature's requests land
            // under the "bingo/" and "collectibles/" prefixes that the stored routes use.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:sloto_cards_bingo_service_path", _server.BaseUrl + "bingo/");
            _app.Resolve<DynamicConfigStore>().Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            // Login is awaited synchronously; the returned scope is the session whose services the
            // tests resolve and which Dispose disposes on the host.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.SlotoCardsBingo })
                .GetAwaiter().GetResult();
            // With the introduction already seen, the default path makes no
            // "bingo/introduction/seen" request; the first-visit test overrides this route.
            _server.Store("bingo/introduction", "{\"seen\":true}");
            // Album 5 holds set 50 with cards 100 to 108 (Range(100, 9)), matching State, which
            // gives cell id n the cardId 100 + n.
            _server.Store("collectibles/album/5/config", "{\"id\":5,\"name\":\"Five\",\"sets\":[{\"id\":50,\"name\":\"First\",\"cards\":[" +
                string.Join(",", Enumerable.Range(100, 9).Select(id => $"{{\"id\":{id},\"setId\":50,\"name\":\"c{id}\",\"rareness\":1,\"type\":\"SIMPLE\"}}")) + "]}]}");
            _server.Store("assets", "[]");
        }

        [Fact]
        public void The_bingo_board_opens_with_its_cards()
        {
            // The row is COLLECTED, so nothing is pending and opening shows the board rather than
            // the reward view.
            _server.Store("bingo/state", State(pending: false));

            var board = Open<BingoBoardView>();

            Assert.NotNull(board);
            // Besides the board being found, no error popup may be among the shown views.
            Assert.Empty(_app.Host.Run(() => ((ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).ShownViews.OfType<GenericErrorPopup>().ToList()));
            Assert.NotEmpty(_server.RequestsTo("bingo/state"));
        }

        [Fact]
        public void A_completed_lines_reward_is_loaded_collected_and_credited_to_the_balance()
        {
            // A pending row makes opening go to the reward view, which needs a matching bonus from
            // "user_bonuses".
            _server.Store("bingo/state", State(pending: true));
            // The bonus names board b-1 and combination row-0, the same ids State uses for the
            // pending row.
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"ub-1\",\"bonusType\":\"BingoCards\"," +
                                          "\"bonusInfo\":{\"boardId\":\"b-1\",\"combination\":{\"type\":\"ROW\",\"isSpecial\":false,\"combinationId\":\"row-0\"}}," +
                                          "\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":1000}}]}]}");
            _server.Store("user_bonuses/ub-1/collect", "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":\"Coins\",\"skuData\":{\"amount\":1000}}}]}");
            // The balance object is resolved once, and RealBalance is read on the host before and
            // after collecting.
            var balance = _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance;
            var before = _app.Host.Run(() => balance.RealBalance);

            var reward = Open<BingoRewardView>();
            _app.Host.Run(() => reward._okBtn.Tap());

            // Collecting must raise RealBalance by exactly the 1000 in the collect reply, with a
            // single collect request.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => balance.RealBalance) == before + 1000);
            Assert.Single(_server.RequestsTo("user_bonuses/ub-1/collect"));
        }

        [Fact]
        public void The_boards_cells_show_the_collected_cards_the_available_ones_and_the_special_lines_cells()
        {
            // SpecialAndFull adds a special diagonal over cells 0, 4 and 8 and a full-card line;
            // active keeps its default of 3, so cells 0 to 2 are ACTIVE.
            _server.Store("bingo/state", State(pending: false, more: SpecialAndFull));

            var board = Open<BingoBoardView>();

            BingoCellView[] cells = null;
            // Cell views may not exist when the board first shows, so the lookup of all nine ids
            // repeats until none is null; the last array is kept in cells.
            FeatureLogin.WaitUntil(() => (cells = _app.Host.Run(() => Enumerable.Range(0, 9).Select(id => board.GetCardCellView(id) as BingoCellView).ToArray())).All(c => c != null));
            // The star animation shows "static" for the three ACTIVE cells (ids below active = 3)
            // and "off" for the six INACTIVE ones.
            Assert.Equal(new[] { "static", "static", "static", "off", "off", "off", "off", "off", "off" },
                _app.Host.Run(() => cells.Select(c => c._starAnim.StateMachine.ActiveState?.Id).ToArray()));
            // Only the special diagonal's cells 0, 4 and 8 are expected in "highLightOn"; the
            // row's cells 1 and 2 and the full card's other cells are not.
            Assert.Equal(new[] { 0, 4, 8 }, _app.Host.Run(() => Enumerable.Range(0, 9).Where(id => cells[id]._cardBingoStatus.StateMachine.ActiveState?.Id == "highLightOn").ToArray()));
        }

        [Fact]
        public void An_open_board_closes_on_CloseSlotoCardsBingo()
        {
            _server.Store("bingo/state", State(pending: false));
            // The context is captured before opening so that the wait can watch its ShownViews
            // until the board leaves.
            var context = (ViewContext)_app.Resolve<IObservableViewContext>().ViewContext;
            Open<BingoBoardView>();

            // The close command's payload is null, cast to object to choose the Execute overload.
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.SlotoCardsBingo", "CloseSlotoCardsBingo", (object)null));

            FeatureLogin.WaitUntil(() => !_app.Host.Run(() => context.ShownViews.OfType<BingoBoardView>().Any()));
        }

        [Fact]
        public void On_the_first_visit_the_welcome_is_marked_seen_before_the_board_opens()
        {
            // On a first visit, the introduction reports not seen and the "seen" route has a
            // reply, so marking it can succeed.
            _server.Store("bingo/introduction", "{\"seen\":false}");
            _server.Store("bingo/introduction/seen", "{\"seen\":true}");
            _server.Store("bingo/state", State(pending: false));

            Assert.NotNull(Open<BingoBoardView>());
            // A single mark-seen request shows that the welcome step ran once on the way to the
            // board.
            Assert.Single(_server.RequestsTo("bingo/introduction/seen"));
        }

        [Fact]
        public void The_info_panel_shows_the_time_left_and_the_prizes_of_a_line_and_of_the_full_card()
        {
            _server.Store("bingo/state", State(pending: false, more: SpecialAndFull));

            var board = Open<BingoBoardView>();

            // The expected texts come from State and SpecialAndFull: full-card coins 50000 and row
            // coins 1000, shown with thousands separators.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => board._fullPrizeTxt.TextLineRenderer.Text) == "50,000");
            Assert.Equal("1,000", _app.Host.Run(() => board._linePrizeTxt.TextLineRenderer.Text));
            // State sets endAt one day after the moment it runs, so by the time the text renders
            // just under 24 hours remain and it starts with "23:".
            Assert.StartsWith("23:", _app.Host.Run(() => board._timeLeftTxt.TextLineRenderer.Text));
        }

        [Fact]
        public void A_new_board_shown_is_accepted_on_the_server()
        {
            // A board flagged isNew is expected to be accepted once, with board id b-1 in the
            // request body.
            _server.Store("bingo/state", State(pending: false, isNew: true));
            _server.Store("bingo/accept", "{}");

            Open<BingoBoardView>();

            FeatureLogin.WaitUntil(() => _server.RequestsTo("bingo/accept").Count == 1);
            Assert.Contains("b-1", _server.RequestsTo("bingo/accept")[0].Body);
        }

        [Fact]
        public void A_board_that_fails_to_load_shows_the_error_popup()
        {
            // No "bingo/state" route is stored in this test, so loading the board fails and
            // opening ends on the generic error popup with no board shown.
            Assert.NotNull(Open<GenericErrorPopup>());
            Assert.Empty(_app.Host.Run(() => ((ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).ShownViews.OfType<BingoBoardView>().ToList()));
        }

        [Fact]
        public void Special_and_full_card_lines_rewards_show_their_counts_and_total_and_their_collect_flies_the_coins()
        {
            // active: 9 makes all nine cells ACTIVE, and all three combinations (row, special
            // diagonal, full card) are pending.
            _server.Store("bingo/state", State(pending: true, active: 9, more: SpecialAndFull));
            _server.Store("user_bonuses", "{\"bonuses\":[" + Bonus("ub-1", "ROW", false, "row-0", 1000) + "," +
                                          Bonus("ub-2", "DIAGONAL", true, "diag-0", 5000) + "," + Bonus("ub-3", "FULL", false, "full", 50000) + "]}");
            // Each bonus has its own collect route that returns its amount; 1000 + 5000 + 50000 =
            // 56000.
            foreach (var (id, amount) in new[] { ("ub-1", 1000), ("ub-2", 5000), ("ub-3", 50000) })
                _server.Store($"user_bonuses/{id}/collect", "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":\"Coins\",\"skuData\":{\"amount\":" + amount + "}}}]}");
            // A 500 reply is queued for ub-1's collect route; the final assertion expects two
            // collect calls for ub-1: one answered by this error and one repeat.
            _server.Enqueue("user_bonuses/ub-1/collect", 500);
            var balance = _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance;
            var before = _app.Host.Run(() => balance.RealBalance);
            // flown is written from the event bus callback with Interlocked.Exchange and read by
            // the wait; `using` ends the subscription when the test ends.
            var flown = 0;
            using var coins = _session.Resolve<IEventBusService>().Subscribe<BRITEVEX.CoinsFlyAnimation.Api.Settings.CoinsFlyAnimationSettings>(
                "BRITEVEX.Arena:Coins", "StartCoinsAnimation", _ => Interlocked.Exchange(ref flown, 1));

            var reward = Open<BingoRewardView>();
            // An up event is sent to the reward's touch area before the total text is read.
            _app.Host.Run(() => reward._touchObject.Touch(new Monosyne.Events.UpEvent()));

            var total = _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(reward._prizeValueHolder, "totalRewardTxt"));
            // The total sums the three bonuses: 1,000 + 5,000 + 50,000 = 56,000.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => total.TextLineRenderer.Text) == "56,000");
            Assert.Equal(("X1", "X1"), _app.Host.Run(() => (reward._bingomultiplierTxtmultiplierValueConditionsmultiplierNum.TextLineRenderer.Text,
                reward._goldenBingomultiplierTxtmultiplierValueConditionsmultiplierNum.TextLineRenderer.Text)));
            _app.Host.Run(() => reward._okBtn.Tap());
            // The wait ends only when the balance has grown by the full 56000 and the coin-flight
            // event has fired.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => balance.RealBalance) == before + 56000 && flown == 1);
            Assert.Equal(2, _server.RequestsTo("user_bonuses/ub-1/collect").Count);
        }

        [Fact]
        public void A_reward_whose_bonuses_are_still_missing_after_the_retry_shows_the_error_popup()
        {
            _server.Store("bingo/state", State(pending: true));
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            // The start time lets the test require at least ten seconds before the error popup,
            // the time spent retrying for bonuses that never arrive.
            var started = DateTime.UtcNow;

            Assert.NotNull(Open<GenericErrorPopup>());
            Assert.True(DateTime.UtcNow - started >= TimeSpan.FromSeconds(10));
            Assert.Empty(_app.Host.Run(() => ((ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).ShownViews.OfType<BingoRewardView>().ToList()));
        }

        /// <summary>
        /// Runs the open command on the host with the current view context, then polls for up to
        /// 30000 ms for a shown view of type T; LastOrDefault takes the newest one if several are
        /// shown.
        /// </summary>
        private T Open<T>() where T : class
        {
            var context = (ViewContext)_app.Resolve<IObservableViewContext>().ViewContext;
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.SlotoCardsBingo", "OpenSlotoCardsBingo", (IViewContext)context));
            T view = null;
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() => context.ShownViews.OfType<T>().LastOrDefault())) != null, 30000);
            return view;
        }

        // A special diagonal and the full card, both pending.
        private const string SpecialAndFull =
            ",{\"combinationId\":\"diag-0\",\"type\":\"DIAGONAL\",\"isSpecial\":true,\"status\":\"PENDING\",\"cells\":[0,4,8],\"coins\":5000}" +
            ",{\"combinationId\":\"full\",\"type\":\"FULL\",\"isSpecial\":false,\"status\":\"PENDING\",\"cells\":[0,1,2,3,4,5,6,7,8],\"coins\":50000}";

        /// <summary>
        /// Builds a single board b-1 as a 3×3 grid where cell id = r*3 + c, cardId = 100 + id in
        /// album 5, and cells with id below active are ACTIVE. For example, active 3 makes ids 0 to
        /// 2 ACTIVE and 3 to 8 INACTIVE. The board runs from an hour ago to a day ahead, and row-0
        /// over cells 0 to 2 is worth 1000, PENDING or COLLECTED per pending. more is appended
        /// inside the combinations array, so it must begin with a comma, as SpecialAndFull does.
        /// </summary>
        private static string State(bool pending, int active = 3, bool isNew = false, string more = "")
        {
            var rows = string.Join(",", Enumerable.Range(0, 3).Select(r => "[" + string.Join(",", Enumerable.Range(0, 3).Select(c =>
            {
                var id = r * 3 + c;
                return $"{{\"id\":{id},\"cardId\":{100 + id},\"albumId\":5,\"status\":\"{(id < active ? "ACTIVE" : "INACTIVE")}\"}}";
            })) + "]"));
            return "{\"boards\":[{\"boardId\":\"b-1\",\"startAt\":\"" + DateTime.UtcNow.AddHours(-1).ToString("o") +
                   "\",\"endAt\":\"" + DateTime.UtcNow.AddDays(1).ToString("o") + "\",\"isNew\":" + (isNew ? "true" : "false") + ",\"specialPrize\":5000,\"rows\":[" + rows +
                   "],\"combinations\":[{\"combinationId\":\"row-0\",\"type\":\"ROW\",\"isSpecial\":false,\"status\":\"" +
                   (pending ? "PENDING" : "COLLECTED") + "\",\"cells\":[0,1,2],\"coins\":1000}" + more + "]}]}";
        }

        /// <summary>
        /// Builds one BingoCards bonus for board b-1 with a single Coins sku unit of the given
        /// amount; the type, special flag and combination id are passed to match the combinations
        /// that State and SpecialAndFull define.
        /// </summary>
        private static string Bonus(string id, string type, bool special, string combination, int coins) =>
            "{\"bonusId\":\"" + id + "\",\"bonusType\":\"BingoCards\",\"bonusInfo\":{\"boardId\":\"b-1\",\"combination\":{\"type\":\"" + type +
            "\",\"isSpecial\":" + (special ? "true" : "false") + ",\"combinationId\":\"" + combination + "\"}}," +
            "\"skuUnits\":[{\"skuId\":\"Coins\",\"skuData\":{\"amount\":" + coins + "}}]}";

        /// <summary>
        /// The session is disposed on the host before the app and server go; a failed folder delete
        /// (IOException) is ignored.
        /// </summary>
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
