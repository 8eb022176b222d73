/*
 * Tests the trophy machine through its bus commands on a session shared within each test. The
 * constructor starts the app, points the ace machine service path at the local server, signs in
 * and stores an empty assets list. State builds the machine-state JSON with three reels of three
 * items and a multi-spin limit of 5, and only the spins and the multiplier count change. Most
 * tests open the machine with OpenTrophyMachine on the root view context, tap or long-tap its
 * buttons on the host, and poll for server requests and view states. The reel animations are
 * driven by hand through PlayTheReelsAnimation and Raise, which pass named events to a node's
 * filters.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.TextResources;
using BRITEVEX.TrophyMachine.API.Context;
using BRITEVEX.TrophyMachine.Game.View;
using BRITEVEX.TrophyMachine.InfoScreen.View;
using BRITEVEX.TrophyMachine.Reel.View;
using BRITEVEX.TrophyMachine.WinningScreen.View;
using DynamicConfig;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using BRITEVEX.EventBusExtensions.Commands;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's trophy machine in the started program: its module answers the bus topics "BRITEVEX.TrophyMachine", the
    /// machine's state and spins come from the machine service (the server stand-in) and its icons from its dynamic
    /// assets pack.
    /// </summary>
    [Collection("App")]
    public sealed class TrophyMachineTests : IDisposable
    {
        /// <summary>
        /// Every command in these tests is sent on this bus topic.
        /// </summary>
        private const string Topic = "BRITEVEX.TrophyMachine";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "trophy-machine-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Not readonly because the maintenance test disposes it and signs in again. Dispose then
        /// disposes whichever session is current.
        /// </summary>
        private ILifetimeScope _session;

        public TrophyMachineTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Set before sign-in, so the machine's state and spin calls go to the server's ace/
            // path.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:ace_machine_service_path", _server.BaseUrl + "ace/");
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _server.Store("assets", "[]");
        }

        /// <summary>
        /// For example, State(2, 4) gives spins 2 and multiplierCount 4, which the view shows as
        /// "4/5" against the multiSpinLimit of 5.
        /// </summary>
        private static string State(int spins, int multiplierCount = 1) =>
            "{\"configuration\":{\"multiSpinLimit\":5,\"reels\":[{\"items\":[\"CoinSmall\",\"Wild\",\"Gold\"]},{\"items\":[\"CoinSmall\",\"Gold\",\"Wild\"]},{\"items\":[\"Gold\",\"CoinSmall\",\"Wild\"]}]}," +
            "\"user\":{\"spins\":" + spins + ",\"multiplierCount\":" + multiplierCount + ",\"multiplicationValue\":0}}";

        /// <summary>
        /// Sends OpenTrophyMachine on the host, polls until the game view is in the root view, and
        /// returns it by finding it again in a second host call.
        /// </summary>
        private TrophyMachineGameView Open(ViewContext root)
        {
            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenTrophyMachine", new TrophyMachineContext(root, "trophy")); });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<TrophyMachineGameView>(root.View)) != null);
            return _app.Host.Run(() => FeatureLogin.Find<TrophyMachineGameView>(root.View));
        }

        [Fact]
        public async Task Answers_the_players_spin_balance_and_no_spins_when_the_machine_service_fails()
        {
            _server.Store("ace/trophy/state", State(4));
            // With 4 spins stored, the balance command returns 4.
            Assert.Equal(4, await _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute<int, string>(Topic, "GetTrophyMachineBalance", "trophy")));

            // The queued 400 answers the next state read, and the command then gives 0 instead of
            // failing.
            _server.Enqueue("ace/trophy/state", 400);
            Assert.Equal(0, await _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute<int, string>(Topic, "GetTrophyMachineBalance", "trophy")));
        }

        [Fact]
        public void Opens_the_machine_and_a_tap_on_spin_spends_a_spin_on_the_server()
        {
            _server.Store("ace/trophy/state", State(2));
            // The spin answer leaves 1 spin and raises the multiplier count to 2.
            _server.Store("ace/trophy/spin", "{\"user\":{\"spins\":1,\"multiplierCount\":2,\"multiplicationValue\":0}," +
                "\"reels\":[{\"stopPosition\":0},{\"stopPosition\":0},{\"stopPosition\":1}],\"prizes\":[{\"image\":\"win_CoinSmall\",\"winLineId\":1,\"amount\":500,\"skuId\":0}]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;

            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenTrophyMachine", new TrophyMachineContext(root, "trophy")); });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<TrophyMachineGameView>(root.View)) != null);
            var view = _app.Host.Run(() => FeatureLogin.Find<TrophyMachineGameView>(root.View));
            // Once the view is open, the spins-left text shows the stored 2.
            Assert.Equal("2", _app.Host.Run(() => view._spinLeftCon.TextRenderer.Text));

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "spinBtn").Tap());

            // The test passes once a spin request was recorded and the text shows the 1 spin left
            // from the spin answer.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("ace/trophy/spin").Any() && _app.Host.Run(() => view._spinLeftCon.TextRenderer.Text) == "1");
        }

        [Fact]
        public void A_failed_spin_shows_the_error_popup_and_fetches_the_machine_state_again()
        {
            _server.Store("ace/trophy/state", State(2));
            // Only the next spin request gets the 400.
            _server.Enqueue("ace/trophy/spin", 400);
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenTrophyMachine", new TrophyMachineContext(root, "trophy")); });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<TrophyMachineGameView>(root.View)) != null);

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(FeatureLogin.Find<TrophyMachineGameView>(root.View), "spinBtn").Tap());

            // Either popup counts as the error being shown; the cast to AbstractNode gives both
            // operands of ?? one type.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<GenericPopup>(root.View) ?? (AbstractNode)FeatureLogin.Find<ConnectionLostPopup>(root.View)) != null);
            // The first state read was on opening, so the second one is the fetch made again after
            // the failed spin.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("ace/trophy/state").Count == 2);
        }

        [Fact]
        public void The_close_button_leaves_the_machine_with_no_spin_and_no_winning_screen_when_nothing_was_won()
        {
            _server.Store("ace/trophy/state", State(2));
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            var view = Open(root);

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "closeBtn").Tap());

            // Closing removes the game view; the next two checks show that no winning screen
            // appeared and no spin was sent.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<TrophyMachineGameView>(root.View)) == null);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<TrophyMachineWinningScreenView>(root.View)));
            Assert.Empty(_server.RequestsTo("ace/trophy/spin"));
        }

        [Fact]
        public void Under_maintenance_the_machine_is_covered_by_the_maintenance_popup_whose_ok_leaves_it_with_no_spin()
        {
            // The class's session has no maintenance: the player signs in again, with it.
            _app.Host.Run(() => _session.Dispose());
            // Passing TrophyMachineMaintenance as a feature string signs in with the maintenance
            // turned on.
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.TrophyMachineMaintenance).GetAwaiter().GetResult();
            _server.Store("ace/trophy/state", State(2));
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            var view = Open(root);

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<GenericPopup>(root.View)) != null);
            var popup = _app.Host.Run(() => FeatureLogin.Find<GenericPopup>(root.View));
            // The popup carries the maintenance title, and the spin button ignores events while
            // the popup covers the machine.
            Assert.Equal(AppResources.Maintenance_Under_Construction_Title, _app.Host.Run(() => popup.Title.Text));
            Assert.True(_app.Host.Run(() => view._spinBtn.BlockEvents));

            // Pressing OK leaves the machine; no spin request is ever sent.
            _app.Host.Run(() => popup.ButtonOk.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<TrophyMachineGameView>(root.View)) == null);
            Assert.Empty(_server.RequestsTo("ace/trophy/spin"));
        }

        [Fact]
        public void The_last_spin_stops_the_reels_on_the_servers_result_shows_its_win_line_and_the_winning_screen()
        {
            _server.Store("ace/trophy/state", State(1));
            // With stops 0, 0 and 1 on the reels listed in State, the expected middle row of Wild,
            // Gold, Wild is items 1, 1 and 2, one past each stop.
            _server.Store("ace/trophy/spin", "{\"user\":{\"spins\":0,\"multiplierCount\":2,\"multiplicationValue\":0}," +
                "\"reels\":[{\"stopPosition\":0},{\"stopPosition\":0},{\"stopPosition\":1}],\"prizes\":[{\"image\":\"win_CoinSmall\",\"winLineId\":1,\"amount\":500,\"skuId\":0}]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            var view = Open(root);

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "spinBtn").Tap());

            // PlayTheReelsAnimation always returns true, so each poll only moves the reels on
            // before checking for the winning screen; up to 30 s is allowed.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => PlayTheReelsAnimation(view) && FeatureLogin.Find<TrophyMachineWinningScreenView>(root.View) != null), 30000);
            // Win line 1 crosses the middle row: the first and last reels stopped on their wild there, the second on gold.
            Assert.Equal(new[] { "wild", "win", "wildNoSound" },
                _app.Host.Run(() => view.ReelViews.Cast<TrophyMachineReelView>().Select(reel => reel._item_2.StateMachine.ActiveState.Id).ToArray()));
            Assert.Equal("win", _app.Host.Run(() => view._win_line_1.StateMachine.ActiveState.Id));
            var screen = _app.Host.Run(() => FeatureLogin.Find<TrophyMachineWinningScreenView>(root.View));
            // The winning screen's item shows the prize amount of 500.
            Assert.Equal("500", _app.Host.Run(() => FeatureLogin.Find<TrophyMachineWinningScreenItemView>(screen)._winningAmount.TextRenderer.Text));
        }

        [Fact]
        public void A_long_tap_on_spin_auto_spins_until_the_spins_run_out()
        {
            _server.Store("ace/trophy/state", State(2));
            _server.Enqueue("ace/trophy/spin", 200, "{\"user\":{\"spins\":1,\"multiplierCount\":2,\"multiplicationValue\":0}," +
                "\"reels\":[{\"stopPosition\":0},{\"stopPosition\":1},{\"stopPosition\":2}],\"prizes\":[]}");
            _server.Enqueue("ace/trophy/spin", 200, "{\"user\":{\"spins\":0,\"multiplierCount\":3,\"multiplicationValue\":0}," +
                "\"reels\":[{\"stopPosition\":0},{\"stopPosition\":1},{\"stopPosition\":2}],\"prizes\":[{\"image\":\"win_CoinSmall\",\"winLineId\":1,\"amount\":500,\"skuId\":0}]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            var view = Open(root);

            // A LongTouchEvent on spin starts auto-spin instead of a single spin.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "spinBtn").Touch(new LongTouchEvent()));

            // Each poll moves the reels on. The test passes once both spin answers were used and
            // the winning screen followed the last spin.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => PlayTheReelsAnimation(view)) && _server.RequestsTo("ace/trophy/spin").Count == 2 &&
                _app.Host.Run(() => FeatureLogin.Find<TrophyMachineWinningScreenView>(root.View)) != null, 30000);
        }

        [Fact]
        public void The_spin_that_fills_the_multiplier_counter_shows_the_servers_multiplication()
        {
            // The counter starts at 4 of 5, and the spin answer fills it to 5 with
            // multiplicationValue 3.
            _server.Store("ace/trophy/state", State(2, multiplierCount: 4));
            _server.Store("ace/trophy/spin", "{\"user\":{\"spins\":1,\"multiplierCount\":5,\"multiplicationValue\":3}," +
                "\"reels\":[{\"stopPosition\":0},{\"stopPosition\":0},{\"stopPosition\":1}],\"prizes\":[{\"image\":\"win_CoinSmall\",\"winLineId\":1,\"amount\":1500,\"skuId\":0}]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            var view = Open(root);
            // Before the spin the counter reads "4/5".
            Assert.Equal("4/5", _app.Host.Run(() => view._multiplierCounterTxt.TextRenderer.Text));

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "spinBtn").Tap());

            // Waits until the value text shows "X3", taken from multiplicationValue 3, and the bar
            // is in its defaultToMultiplierStop state.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => view._multiplierValueTxt.TextRenderer.Text == "X3" &&
                view._multiplierBar.StateMachine.ActiveState.Id == "defaultToMultiplierStop"));
            // After the spin the counter shows the full "5/5".
            Assert.Equal("5/5", _app.Host.Run(() => view._multiplierCounterTxt.TextRenderer.Text));
        }

        [Fact]
        public void The_info_button_shows_the_info_pages_turned_with_the_arrows_and_locks_the_spin_until_closed()
        {
            _server.Store("ace/trophy/state", State(2));
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            var view = Open(root);

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "infoBtn").Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<TrophyMachineInfoScreenView>(root.View)) != null);
            var info = _app.Host.Run(() => FeatureLogin.Find<TrophyMachineInfoScreenView>(root.View));
            // On the first of two pages, dot 1 is on, dot 2 is off, the left arrow is disabled and
            // the right arrow is up.
            Assert.Equal(new[] { "on", "off", "disable", "up" }, _app.Host.Run(() => new[] { info._dot1dotItem, info._dot2dotItem, info._arrowL, info._arrowR }
                .Select(node => node.StateMachine.ActiveState.Id).ToArray()));
            // While the info screen is shown, the spin button blocks events.
            Assert.True(_app.Host.Run(() => view._spinBtn.BlockEvents));

            _app.Host.Run(() => info._arrowR.Tap());
            // After the right arrow, page 2 is shown: the dots have swapped, and so have the arrow
            // states.
            Assert.Equal(new[] { "off", "on", "up", "disable" }, _app.Host.Run(() => new[] { info._dot1dotItem, info._dot2dotItem, info._arrowL, info._arrowR }
                .Select(node => node.StateMachine.ActiveState.Id).ToArray()));

            _app.Host.Run(() => info._closeBtn.Tap());
            // Closing the info removes the screen and also frees the spin button.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<TrophyMachineInfoScreenView>(root.View) == null && !view._spinBtn.BlockEvents));
        }

        /// <summary>What the reel scene's spin animation raises (the art is not here): each loop round of a started reel
        /// shows its five items and ends; the end animation, once posted, ends. Always true.</summary>
        private static bool PlayTheReelsAnimation(TrophyMachineGameView view)
        {
            // Each call moves every reel on by at most one round. Callers poll, so a reel that is
            // not spinning yet is picked up on a later call.
            foreach (var reel in view.ReelViews.Cast<TrophyMachineReelView>())
            {
                var spin = reel._spinContainer;
                var state = spin.StateMachine.ActiveState?.Id;
                // A reel in its end animation gets only finishedEndAnim.
                if (state == "EndSpinAnimation")
                {
                    Raise(spin, "finishedEndAnim");
                    continue;
                }
                // Reels that are neither ending nor looping are left alone.
                if (state != "LoopSpinAnimation" && state != "LoopSpinAnimationFast")
                    continue;
                // Five events, showItem_0 to showItem_4, followed by finishedLoopAnim, make up one
                // loop round.
                for (var i = 0; i < 5; i++)
                    Raise(spin, "showItem_" + i);
                Raise(spin, "finishedLoopAnim");
            }
            return true;
        }

        private static void Raise(AbstractNode node, string eventName)
        {
            // The node's filters are copied first, so a handler that changes them does not disturb
            // the loop.
            foreach (var filter in node.EventFilters.ToList())
                filter.Handle(new Monosyne.Events.Event(eventName));
        }

        public void Dispose()
        {
            // The current session is disposed on the host if there is one; the app and then the
            // server follow.
            _app.Host.Run(() => _session?.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_root, true);
        }
    }
}
