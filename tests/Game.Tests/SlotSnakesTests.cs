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
using BRITEVEX.SlotSnakes.Dice.View;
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
        private readonly string _root = Path.Combine(Path.GetTempPath(), "slotsnakes-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public SlotSnakesTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.SlotSnakes");
            // The ladders' and the snakes' scenes of the board's connectors.
            foreach (var path in typeof(SlotSnakesConnectorView).GetCustomAttribute<SF.Common.UI.MultiSceneResourceAttribute>().Paths)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_root, path)));
                File.WriteAllText(Path.Combine(_root, path), "");
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private object Find(string tag) => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag(tag));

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

        private ContainerNode Slot() => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        private ContainerNode Screen() => _app.Resolve<IObservableViewContext>().ViewContext.View;

        private T Shown<T>(ContainerNode on, string id = null) where T : AbstractNode
        {
            T found = null;
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(on, id))) != null);
            return found;
        }

        [Fact]
        public async Task TheBoardIsShownOnJoiningAnEventAndRemovedWhenTheRoomCloses()
        {
            _session = await FeatureLogin.LogIn(_app, _server);
            FeatureLogin.WaitUntil(() => Find("SlotSnakeModuleRootController") != null);
            var bus = _app.Resolve<IEventBusService>();

            _app.Host.Run(() => bus.Publish("BRITEVEX.SlotSnakes", "SlotSnakeBoardStateOnJoinUpdated", Board()));
            FeatureLogin.WaitUntil(() => Find("SlotSnakeMainController") != null);

            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.SocialLift", "SocialLiftClosed"));
            FeatureLogin.WaitUntil(() => Find("SlotSnakeMainController") == null);
        }

        [Fact]
        public async Task InTheSlotARollWalksThePawnUpALadderToAPrizeCellWhoseCoinsArePaid()
        {
            _session = await FeatureLogin.LogIn(_app, _server);
            FeatureLogin.WaitUntil(() => Find("SlotSnakeModuleRootController") != null);
            var bus = _app.Resolve<IEventBusService>();
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var events = new BlockingCollection<string>();
            _app.Host.Run(() =>
            {
                // The slot's screen, with the places of the board and the dice.
                foreach (var holder in new[] { "holder_board", "holder_dice", "holder_diceShadow", "holder_timer" })
                    Slot().AddChild(new ContainerNode(Slot().Game) { Id = holder });
                foreach (var name in new[] { "BoardReady", "SlotSnakeConnectorWasUsed", "SlotSnakeQMarkRewardCollected" })
                    bus.SubscribeSimple("BRITEVEX.SlotSnakes", name, () => events.Add(name));
                bus.Subscribe<bool>("BRITEVEX.SlotSnakes", "BoardIdleActivitiesFinished", _ => events.Add("BoardIdleActivitiesFinished"));
                balance.SetRealBalance(1000);
                bus.Publish("BRITEVEX.SlotSnakes", "SlotSnakeBoardStateOnJoinUpdated", Board());
            });
            Assert.True(events.TryTake(out var ready, TimeSpan.FromSeconds(10)));
            Assert.Equal("BoardReady", ready);

            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 42));
            Shown<SlotSnakeBoardView>(Slot());
            var dice = Shown<SlotSnakeDicesView>(Slot());
            Shown<SlotSnakeDicesShadowView>(Slot());

            // The room: the cell 12's prize of 5,000 coins is this player's; the roll of 2 and 3 takes the pawn from 3 to
            // the ladder at 8, up to 12.
            _server.Push("messaging", "{\"id\":\"c1\",\"type\":\"chips.collecting.update.SnakesLadders\",\"payload\":" +
                "{\"poolRewards\":[{\"id\":\"snl_qmark_coins\",\"amount\":\"5000\"}]}}");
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
            Assert.Equal("5,000", _app.Host.Run(() => FeatureLogin.Find<AbstractTextRendererNode>(prize, "txt_coins").TextRenderer.Text));
            Assert.True(_app.Host.Run(() => dice._diceOnBoardLeft.IsInState("Number_2") && dice._diceOnBoardRight.IsInState("Number_3")));
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(prize, "btnCollect").Tap());

            var seen = new List<string>();
            while (!seen.Contains("BoardIdleActivitiesFinished") && events.TryTake(out var e, TimeSpan.FromSeconds(10)))
                seen.Add(e);
            Assert.Equal(new[] { "SlotSnakeConnectorWasUsed", "SlotSnakeQMarkRewardCollected", "BoardIdleActivitiesFinished" }, seen);
            Assert.Equal(6000, balance.RealBalance);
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
