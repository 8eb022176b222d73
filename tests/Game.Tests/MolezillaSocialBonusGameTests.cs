using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Contracts.Session;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's mole social bonus in the signed-in program: started by its type through the social bonus host in a slot,
    /// it plays the server's steps (the reels' items thrown at the mole, the multipliers won) until the step that ends
    /// the game, then publishes the bonus finished.
    /// </summary>
    [Collection("App")]
    public sealed class MolezillaSocialBonusGameTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "molezilla-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MolezillaSocialBonusGameTests()
        {
            var scene = Path.Combine(_root, "SocialLiftModule/Bonus/game/game_1/scene@.object");
            Directory.CreateDirectory(Path.GetDirectoryName(scene));
            // The mole's health bar and the sound button are found by their type.
            File.WriteAllText(scene, "game/progress_bar:ProgressBarNode\ngame/sound_btn:ButtonNode");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The player has the tutorials (none unless a test says so).
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { BRITEVEX.Segmentation.API.GameFeature.FtrTutorial }).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheMoleGameIsPlayedStepByStepUntilTheKnockoutEndsIt()
        {
            var bus = _session.Resolve<IEventBusService>();
            var me = _session.Resolve<IGameSession>().UserId;
            var finished = new List<object>();
            using var subscription = bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SocialBonus", "SocialBonusFinish",
                d => finished.Add(d["SocialBonusId"]));
            // The machine's slot is up and shown, as the machines host sets the screen once it is ready.
            _app.Host.Run(() =>
            {
                _app.Resolve<SF.Common.View.Communication.ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.Slot;
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 492);
            });

            // Round 0: the player's watermelon hits the mole (x1 -> x2), the bots' tomatoes cost them a heart.
            Step(me, 0, "{\"roundId\":0,\"level\":0,\"startLevel\":true,\"moleHealth\":9,\"moleHealthDiff\":1,\"moleHealthMax\":10," +
                "\"moleMultipliers\":[2,3,5],\"moleRunawayMultipliers\":[1,2,3],\"moleState\":0,\"uid\":\"mz-1\",\"players\":" +
                Players(me, 1, 2, 1) + "}", false);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("text_multiplayer_0")) == "x2", 30000);

            // Round 1: the player's pumpkin knocks the mole out on level 0, its level multiplier (3) shown, and the game is over.
            Step(me, 1, "{\"roundId\":1,\"level\":0,\"endLevel\":true,\"gameOver\":true,\"moleHealth\":0,\"moleHealthDiff\":9," +
                "\"moleHealthMax\":10,\"moleMultipliers\":[2,3,5],\"moleRunawayMultipliers\":[1,2,3],\"moleState\":2,\"uid\":\"mz-1\"," +
                "\"players\":" + Players(me, 2, 5, 3) + "}", true);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("knockout_popup")) == "X3", 60000);
            FeatureLogin.WaitUntil(() => finished.Count > 0, 30000);
            Assert.Equal("mz-1", finished.Single());
        }

        [Fact]
        public void WhileItsTutorialIsAvailableTheGameShowsItsInformationTooltip()
        {
            var bus = _session.Resolve<IEventBusService>();
            var me = _session.Resolve<IGameSession>().UserId;
            // The tutorials the player has, read as the tutorial feature's update command reads them.
            _server.Store("tutorials", "{\"available\":[\"MolezillaSocialBonus\"]}");
            _session.Resolve<BRITEVEX.Tutorial.Api.Command.IUpdateTutorialsDataCommand>().Execute().GetAwaiter().GetResult();
            _app.Host.Run(() =>
            {
                _app.Resolve<SF.Common.View.Communication.ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.Slot;
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 492);
            });

            Step(me, 0, "{\"roundId\":0,\"level\":0,\"startLevel\":true,\"moleHealth\":9,\"moleHealthDiff\":1,\"moleHealthMax\":10," +
                "\"moleMultipliers\":[2,3,5],\"moleRunawayMultipliers\":[1,2,3],\"moleState\":0,\"uid\":\"mz-1\",\"players\":" +
                Players(me, 1, 2, 1) + "}", false);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View
                .BfSearch<AbstractNode>("information_tooltip")?.StateMachine.ActiveState?.Id) == "show", 30000);
        }

        /// <summary>The player in slot 0 with the given item and multiplier; seven bots with tomatoes.</summary>
        private static string Players(string me, int item, int multiplier, int multiplierDiff) => "[" +
            $"{{\"slotId\":0,\"userId\":\"{me}\",\"health\":3,\"healthDiff\":0,\"itemType\":{item},\"multiplier\":{multiplier},\"multiplierDiff\":{multiplierDiff}}}," +
            string.Join(",", Enumerable.Range(1, 7).Select(slot =>
                $"{{\"slotId\":{slot},\"health\":2,\"healthDiff\":1,\"itemType\":0,\"multiplier\":1,\"multiplierDiff\":0}}")) + "]";

        private void Step(string me, int round, string data, bool gameOver)
        {
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.SocialBonus", "SocialBonusStep", new Data(new Dictionary<string, object>
            {
                ["Type"] = "molezilla", ["RoundId"] = round, ["Data"] = data, ["GameOver"] = gameOver, ["PlayingUsers"] = new[] { me }
            })));
        }

        private string TextOf(string id)
        {
            var node = _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View.BfSearch<AbstractNode>(id);
            return node == null ? null : (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text;
        }

        private sealed class Data : IFastSerializable
        {
            private readonly IDictionary<string, object> _data;

            public Data(IDictionary<string, object> data) => _data = data;

            public IDictionary<string, object> Serialize() => _data;
        }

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
