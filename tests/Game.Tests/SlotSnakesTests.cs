/*
 * Checks the snakes board in a running app, driving it through bus events published on the host
 * thread and server pushes on "messaging". The constructor only starts the app. Each test logs in
 * itself, mostly through EnterTheSlot, which sets up holder containers in the slot's view, waits
 * for BoardReady and then reports slot 42 ready. The tests then play rolls, prizes, question-mark
 * level-ups, the saved-mark tooltip and the roll timer. They read module controllers through the
 * orchestrator, and view states and texts on the host thread. Events the board sends back are
 * gathered in a BlockingCollection and read with timeouts.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SlotSnakes.Board.View.Board;
using BRITEVEX.SlotSnakes.Board.View.Connectors;
using BRITEVEX.SlotSnakes.Board.View.QMarks;
using BRITEVEX.SlotSnakes.Dice.View;
using BRITEVEX.SlotSnakes.DiceTimer.View;
using BRITEVEX.SlotSnakes.QMSaveTooltip.View;
using BRITEVEX.SlotSnakes.Rewards.View;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 103's snakes board inside a slot during a social-lift event, in the running program: its module found by the
    /// start's module scan, its root controller started in the session, the board added when the event is joined and
    /// taken away when the social room closes.
    /// </summary>
    [Collection("App")]
    public sealed class SlotSnakesTests : IDisposable
    {
        /// <summary>
        /// Each instance gets a unique temporary content folder, which Dispose deletes.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "slotsnakes-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Left null until a test logs in, which is why Dispose checks it.
        /// </summary>
        private ILifetimeScope _session;

        public SlotSnakesTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Login happens in each test, after the app has started with the settings above.
            _app = TestApp.Start();
        }

        /// <summary>
        /// Looks up a controller by tag on the host thread. Null means no module with that tag is
        /// registered at the moment.
        /// </summary>
        private object Find(string tag) => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag(tag));

        /// <summary>
        /// Builds a 5×5 board with the pin on cell 3, a level 1 question mark on cell 12 and a
        /// ladder from 8 to 12. A roll of 5 from cell 3 therefore lands on the ladder, which leads
        /// to the mark.
        /// </summary>
        private static IDictionary<string, object> Board() => new Dictionary<string, object>
        {
            ["boardId"] = 1, ["pinPosition"] = 3, ["width"] = 5, ["height"] = 5, ["freeSpinsStarted"] = false,
            ["questionMarks"] = new[] { Mark(12, 1) },
            ["cellConnectors"] = new[] { Ladder() }
        };

        private static IDictionary<string, object> Mark(int position, int level) =>
            new Dictionary<string, object> { ["position"] = position, ["level"] = level };

        private static IDictionary<string, object> Ladder() =>
            new Dictionary<string, object> { ["startCell"] = 8, ["endCell"] = 12, ["connectorType"] = "LADDER" };

        /// <summary>
        /// Board, dice, timer and tooltip views are added under this slot root view.
        /// </summary>
        private ContainerNode Slot() => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>
        /// Prize windows appear in this screen view, separate from the slot root.
        /// </summary>
        private ContainerNode Screen() => _app.Resolve<IObservableViewContext>().ViewContext.View;

        private T Shown<T>(ContainerNode on, string id = null) where T : AbstractNode
        {
            T found = null;
            // Each poll searches on the host thread and keeps what it found, so the node that
            // ended the wait is the one returned.
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(on, id))) != null);
            return found;
        }

        [Fact]
        public async Task TheBoardIsShownOnJoiningAnEventAndRemovedWhenTheRoomCloses()
        {
            // Logging in is enough to start the module's root controller. The board's main
            // controller only appears once the event is joined.
            _session = await FeatureLogin.LogIn(_app, _server);
            FeatureLogin.WaitUntil(() => Find("SlotSnakeModuleRootController") != null);
            var bus = _app.Resolve<IEventBusService>();

            _app.Host.Run(() => bus.Publish("BRITEVEX.SlotSnakes", "SlotSnakeBoardStateOnJoinUpdated", Board()));
            FeatureLogin.WaitUntil(() => Find("SlotSnakeMainController") != null);

            // Closing the social room removes the main controller again.
            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.SocialLift", "SocialLiftClosed"));
            FeatureLogin.WaitUntil(() => Find("SlotSnakeMainController") == null);
        }

        /// <summary>
        /// The player in the room's event joins the slot 42: the event's board is given, and the slot's screen, with the
        /// places of the board, the dice and the timer, is ready.
        /// </summary>
        private async Task<BlockingCollection<string>> EnterTheSlot()
        {
            // Waits until the root controller is registered so the join state published below has
            // a listener.
            _session = await FeatureLogin.LogIn(_app, _server);
            FeatureLogin.WaitUntil(() => Find("SlotSnakeModuleRootController") != null);
            var bus = _app.Resolve<IEventBusService>();
            var events = new BlockingCollection<string>();
            // The holders, subscriptions and join state all go in one host call. The holders exist
            // before the board is built, and no event sent while building it can be missed.
            _app.Host.Run(() =>
            {
                // Adds the holders for the board, dice, dice shadow and timer that the board's
                // views are placed into.
                foreach (var holder in new[] { "holder_board", "holder_dice", "holder_diceShadow", "holder_timer" })
                    Slot().AddChild(new ContainerNode(Slot().Game) { Id = holder });
                foreach (var name in new[] { "BoardReady", "SlotSnakeConnectorWasUsed", "SlotSnakeQMarkRewardCollected" })
                    bus.SubscribeSimple("BRITEVEX.SlotSnakes", name, () => events.Add(name));
                // This event carries a bool, so it is subscribed with a handler that ignores the
                // value.
                bus.Subscribe<bool>("BRITEVEX.SlotSnakes", "BoardIdleActivitiesFinished", _ => events.Add("BoardIdleActivitiesFinished"));
                bus.Publish("BRITEVEX.SlotSnakes", "SlotSnakeBoardStateOnJoinUpdated", Board());
            });
            // The first event collected must be BoardReady, and it must arrive within 10 s.
            Assert.True(events.TryTake(out var ready, TimeSpan.FromSeconds(10)));
            Assert.Equal("BoardReady", ready);

            // Only once slot 42 reports ready is the board view expected inside the slot.
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 42));
            Shown<SlotSnakeBoardView>(Slot());
            // The same collection goes on collecting board events for the calling test.
            return events;
        }

        [Fact]
        public async Task InTheSlotARollWalksThePawnUpALadderToAPrizeCellWhoseCoinsArePaid()
        {
            var events = await EnterTheSlot();
            var bus = _app.Resolve<IEventBusService>();
            // Balance is set to 1000 so the paid prize shows up as an exact total.
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            _app.Host.Run(() => balance.SetRealBalance(1000));
            var dice = Shown<SlotSnakeDicesView>(Slot());
            Shown<SlotSnakeDicesShadowView>(Slot());

            // The room: the cell 12's prize of 5,000 coins is this player's; the roll of 2 and 3 takes the pawn from 3 to
            // the ladder at 8, up to 12.
            _server.Push("messaging", "{\"id\":\"c1\",\"type\":\"chips.collecting.update.SnakesLadders\",\"payload\":" +
                "{\"poolRewards\":[{\"id\":\"snl_qmark_coins\",\"amount\":\"5000\"}]}}");
            // The reward, then the pin move over the ladder, then the dice result are published in
            // one host call.
            _app.Host.Run(() =>
            {
                bus.Publish<IDictionary<string, object>>("BRITEVEX.SlotSnakes", "SlotSnakeBoardRewarded", new Dictionary<string, object> { ["type"] = "QMARK_COINS", ["questionMark"] = Mark(12, 1) });
                bus.Publish<IDictionary<string, object>>("BRITEVEX.SlotSnakes", "SlotSnakePinPositionUpdated", new Dictionary<string, object>
                {
                    ["previousPinPosition"] = 3, ["newPinPosition"] = 8, ["connector"] = Ladder(), ["questionMarks"] = new IDictionary<string, object>[0]
                });
                bus.Publish<IDictionary<string, object>>("BRITEVEX.SlotSnakes", "SlotSnakeDicesUpdated", new Dictionary<string, object> { ["firstDiceResult"] = 2, ["secondDiceResult"] = 3, ["total"] = 5 });
            });

            var prize = Shown<SlotSnakeRewardCoinsView>(Screen());
            // The prize window shows the amount with a thousands separator.
            Assert.Equal("5,000", _app.Host.Run(() => FeatureLogin.Find<AbstractTextRendererNode>(prize, "txt_coins").TextRenderer.Text));
            // Each die shows its own result: 2 on the left and 3 on the right.
            Assert.True(_app.Host.Run(() => dice._diceOnBoardLeft.IsInState("Number_2") && dice._diceOnBoardRight.IsInState("Number_3")));
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(prize, "btnCollect").Tap());

            var seen = new List<string>();
            // Events are drained until idle-finished is seen, or until 10 s pass with no new
            // event.
            while (!seen.Contains("BoardIdleActivitiesFinished") && events.TryTake(out var e, TimeSpan.FromSeconds(10)))
                seen.Add(e);
            // After collecting, the connector is reported used, then the reward collected, then
            // the board idle, in that order.
            Assert.Equal(new[] { "SlotSnakeConnectorWasUsed", "SlotSnakeQMarkRewardCollected", "BoardIdleActivitiesFinished" }, seen);
            // 6000 = 1000 + 5000, paid only after the collect tap.
            Assert.Equal(6000, balance.RealBalance);
        }

        [Fact]
        public async Task ABoardFinishedInTheRollPaysItsCoinsOnceShownAndTheNextBoardTakesItsPlace()
        {
            var events = await EnterTheSlot();
            var bus = _app.Resolve<IEventBusService>();
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            _app.Host.Run(() => balance.SetRealBalance(1000));
            Shown<SlotSnakeDicesShadowView>(Slot());
            // Board-finished events are added to the same collection as the events from
            // EnterTheSlot.
            _app.Host.Run(() => bus.SubscribeSimple("BRITEVEX.SlotSnakes", "SlotSnakeBoardFinished", () => events.Add("SlotSnakeBoardFinished")));

            // The room: the roll finishes the board, whose 2,000 coins are this player's, and the next board is given.
            _server.Push("messaging", "{\"id\":\"c3\",\"type\":\"chips.collecting.update.SnakesLadders\",\"payload\":" +
                "{\"poolRewards\":[{\"id\":\"snl_board_coins\",\"amount\":\"2000\"}]}}");
            // The next board is a copy of Board() with id 2 and the pin on cell 0.
            var next = Board();
            next["boardId"] = 2;
            next["pinPosition"] = 0;
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.SlotSnakes", "SlotSnakeBoardStateUpdated", next);
                bus.Publish<IDictionary<string, object>>("BRITEVEX.SlotSnakes", "SlotSnakePinPositionUpdated", new Dictionary<string, object>
                {
                    ["previousPinPosition"] = 3, ["newPinPosition"] = 8, ["connector"] = Ladder(), ["questionMarks"] = new IDictionary<string, object>[0]
                });
                bus.Publish<IDictionary<string, object>>("BRITEVEX.SlotSnakes", "SlotSnakeDicesUpdated", new Dictionary<string, object> { ["firstDiceResult"] = 2, ["secondDiceResult"] = 3, ["total"] = 5 });
            });

            var prize = Shown<SlotSnakeRewardBoardCoinsView>(Screen());
            Assert.Equal("2,000", _app.Host.Run(() => FeatureLogin.Find<AbstractTextRendererNode>(prize, "txt_coins").TextRenderer.Text));
            // While the window is shown the balance is still 1000, so the board's coins are not
            // paid before the tap.
            Assert.Equal(1000, balance.RealBalance);
            _app.Host.Run(() => prize.OkBtn.Tap());

            var seen = new List<string>();
            // Reading stops once board-finished appears. Other events may come before it, so only
            // its presence is checked.
            while (!seen.Contains("SlotSnakeBoardFinished") && events.TryTake(out var e, TimeSpan.FromSeconds(10)))
                seen.Add(e);
            Assert.Contains("SlotSnakeBoardFinished", seen);
            // 3000 = 1000 + 2000, paid after OK.
            Assert.Equal(3000, balance.RealBalance);
        }

        [Fact]
        public async Task APrizeCellOfFreeSpinsStartsThemOnTheirRouteOnceThePlayerTakesThem()
        {
            await EnterTheSlot();
            var bus = _app.Resolve<IEventBusService>();
            Shown<SlotSnakeDicesShadowView>(Slot());
            // Gathers what the slot is told: the route to set and the free-spin reward, each
            // tagged by kind.
            var slot = new BlockingCollection<(string, object)>();
            _app.Host.Run(() =>
            {
                bus.Subscribe<string>("InternalSlot", "SetMaasRoute", route => slot.Add(("route", route)));
                bus.Subscribe<IDictionary<string, object>>("BRITEVEX.Machines", "RewardFreeSpin", reward => slot.Add(("spins", reward)));
            });

            // The prize amount is itself a JSON string: 10 high-only free spins at a bet of 5000
            // on the route "freeSpin/mode2".
            _server.Push("messaging", "{\"id\":\"c2\",\"type\":\"chips.collecting.update.SnakesLadders\",\"payload\":{\"poolRewards\":[{\"id\":\"snl_qmark_free_spins\"," +
                "\"amount\":\"{\\\"freeSpinsAmount\\\":10,\\\"freeSpinsType\\\":\\\"highOnly\\\",\\\"betValue\\\":5000,\\\"routeId\\\":\\\"freeSpin/mode2\\\"}\"}]}}");
            _app.Host.Run(() =>
            {
                bus.Publish<IDictionary<string, object>>("BRITEVEX.SlotSnakes", "SlotSnakeBoardRewarded", new Dictionary<string, object> { ["type"] = "QMARK_FS", ["questionMark"] = Mark(12, 1) });
                bus.Publish<IDictionary<string, object>>("BRITEVEX.SlotSnakes", "SlotSnakePinPositionUpdated", new Dictionary<string, object>
                {
                    ["previousPinPosition"] = 3, ["newPinPosition"] = 8, ["connector"] = Ladder(), ["questionMarks"] = new IDictionary<string, object>[0]
                });
                bus.Publish<IDictionary<string, object>>("BRITEVEX.SlotSnakes", "SlotSnakeDicesUpdated", new Dictionary<string, object> { ["firstDiceResult"] = 2, ["secondDiceResult"] = 3, ["total"] = 5 });
            });

            var prize = Shown<SlotSnakeRewardFSHighPayingView>(Screen());
            // For 300 ms while the window is up, the slot gets neither the route nor the spins.
            Assert.False(slot.TryTake(out _, TimeSpan.FromMilliseconds(300)));
            _app.Host.Run(() => prize.OkBtn.Tap());

            // The route must be taken first and the reward second, so the slot's route is set
            // before the free spins are granted.
            Assert.True(slot.TryTake(out var route, TimeSpan.FromSeconds(10)));
            Assert.True(slot.TryTake(out var spins, TimeSpan.FromSeconds(10)));
            Assert.Equal(("route", "freeSpin/mode2"), (route.Item1, (string)route.Item2));
            var reward = (IDictionary<string, object>)spins.Item2;
            // The reward is sent to the slot as a count of 10, a total bet value of 5000 and
            // ModeId 2.
            Assert.Equal((10, 5000d, 2), ((int)reward["Count"], (double)reward["TotalBetValue"], (int)reward["ModeId"]));
        }

        [Fact]
        public async Task AQuestionMarksLevelUpByARoomMateShowsAtOnceThePlayersOwnWhenTheSlotAsksAndASavedMarksTooltipUntilTheNextSpin()
        {
            await EnterTheSlot();
            var bus = _app.Resolve<IEventBusService>();
            var mark = Shown<SlotSnakeQMarkView>(Slot());
            // Reads the mark's animation state on the host thread.
            bool In(string state) => _app.Host.Run(() => mark._questionMarks.IsInState(state));

            // A level change made by a room mate plays at once, without waiting for the slot.
            _app.Host.Run(() => bus.Publish<IDictionary<string, object>>("BRITEVEX.SlotSnakes", "SlotSnakeQmarkLevelUpdateImmediately",
                new Dictionary<string, object> { ["questionMark"] = Mark(12, 2) }));
            FeatureLogin.WaitUntil(() => In("level_anim_2"));

            // The player's own spin raised it: it is shown when the slot asks, and the slot is told it was.
            var shown = false;
            using (_app.Host.Run(() => bus.Subscribe<bool>("BRITEVEX.SlotSnakes", "QMarkLevelUpShown", _ => shown = true)))
            {
                _app.Host.Run(() => bus.Publish<IDictionary<string, object>>("BRITEVEX.SlotSnakes", "SlotSnakeQmarkLevelChanged",
                    new Dictionary<string, object> { ["questionMark"] = Mark(12, 3) }));
                // The player's own level change is held back and not yet played, even though it
                // has been published.
                Assert.False(In("level_anim_3"));
                _app.Host.Run(() => bus.Publish("BRITEVEX.SlotSnakes", "ShowQMarkLevelUp", true));
                // After playing the held level, the board publishes QMarkLevelUpShown back to the
                // slot.
                FeatureLogin.WaitUntil(() => shown);
            }
            Assert.True(In("level_anim_3"));

            // The room saved the player's mark: a tooltip says so until the next spin.
            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.SlotSnakes", "SlotSnakeQmarkSaved"));
            var tooltip = Shown<SlotSnakeQMSaveTooltipView>(Slot());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => tooltip._tooltip.IsInState("show")));
            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted"));
            // Checked without waiting, so the tooltip is expected to be hidden by the time the
            // SpinStarted publish returns.
            Assert.True(_app.Host.Run(() => tooltip._tooltip.IsInState("hide")));
        }

        [Fact]
        public async Task ASecondSavedMarkAfterASpinShowsTheSameTooltipAgain()
        {
            await EnterTheSlot();
            var bus = _app.Resolve<IEventBusService>();
            // The saved-mark tooltip is looked for among the children of the dice holder.
            var holder = _app.Host.Run(() => FeatureLogin.Find<ContainerNode>(Slot(), "holder_dice"));
            SlotSnakeQMSaveTooltipView[] Tooltips() => _app.Host.Run(() => holder.Children.OfType<SlotSnakeQMSaveTooltipView>().ToArray());

            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.SlotSnakes", "SlotSnakeQmarkSaved"));
            FeatureLogin.WaitUntil(() => Tooltips().Any(t => _app.Host.Run(() => t._tooltip.IsInState("show"))));
            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted"));
            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.SlotSnakes", "SlotSnakeQmarkSaved"));
            FeatureLogin.WaitUntil(() => Tooltips().Any(t => _app.Host.Run(() => t._tooltip.IsInState("show"))));

            // The second save shows the existing tooltip again instead of adding another under the
            // holder.
            Assert.Single(Tooltips());
        }

        [Fact]
        public async Task ALevelUpOfAMarkTheBoardDoesNotHoldStillTellsTheSlotItWasShown()
        {
            await EnterTheSlot();
            var bus = _app.Resolve<IEventBusService>();

            var shown = false;
            using (_app.Host.Run(() => bus.Subscribe<bool>("BRITEVEX.SlotSnakes", "QMarkLevelUpShown", _ => shown = true)))
            {
                _app.Host.Run(() => bus.Publish<IDictionary<string, object>>("BRITEVEX.SlotSnakes", "SlotSnakeQmarkLevelChanged",
                    new Dictionary<string, object> { ["questionMark"] = Mark(13, 2) }));
                _app.Host.Run(() => bus.Publish("BRITEVEX.SlotSnakes", "ShowQMarkLevelUp", true));
                // Even so, asking to show the level up still gets QMarkLevelUpShown, so the slot
                // is answered.
                FeatureLogin.WaitUntil(() => shown);
            }
        }

        [Fact]
        public async Task TheTimerCountsDownToTheRoomsNextRoll()
        {
            await EnterTheSlot();
            var bus = _app.Resolve<IEventBusService>();
            var timer = Shown<SlotSnakeTimerView>(Slot());
            string Time() => _app.Host.Run(() => timer._txt_timer.TextRenderer.Text);

            _app.Host.Run(() => bus.Publish<IDictionary<string, object>>("BRITEVEX.SlotSnakes", "SlotSnakeDicesTimeUpdated",
                new Dictionary<string, object> { ["timeToRollInSec"] = 90 }));

            // 90 s shows as "01:30". "01:29" is accepted too because a second may tick away before
            // the check.
            FeatureLogin.WaitUntil(() => Time() == "01:29" || Time() == "01:30");
            // Asked whether it is ready, the shown timer says so.
            var ready = false;
            using (_app.Host.Run(() => bus.SubscribeSimple("BRITEVEX.SlotSnakes", "TimerReady", () => ready = true)))
            {
                // A shown timer answers CheckTimerReady with TimerReady.
                _app.Host.Run(() => bus.PublishSimple("BRITEVEX.SlotSnakes", "CheckTimerReady"));
                FeatureLogin.WaitUntil(() => ready);
            }
        }

        public void Dispose()
        {
            // A session exists only once a test's login has finished. It is disposed on the host
            // thread before the app.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException while deleting the content folder is ignored.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
