using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's bonus game configurations in the signed-in program, each started by its type through the bonus game host
    /// (as a machine's feature starts it), shown from the bonus game service's preview, played by tapping its nodes
    /// as a player would with the service's answers to the picks, and ended with its reward handed on.
    /// </summary>
    [Collection("App")]
    public sealed class BonusGameConfigurationsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "bonusconfigs-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly List<string> _ended = new List<string>();
        private readonly List<object> _freeSpins = new List<object>();
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>The configurations' scenes, written as blank placeholders before the program starts.</summary>
        private static readonly string[] ScenePaths =
        {
            BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer.CubsAndJoeysSuperFsBonusConstants.BonusResourcePath,
        };

        public BonusGameConfigurationsTests()
        {
            foreach (var path in ScenePaths)
            {
                var file = Path.Combine(_root, path);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "");
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var bus = _session.Resolve<IEventBusService>();
            _subscriptions.Add(bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => _ended.Add(d.Type)));
            _subscriptions.Add(bus.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFreeSpinsGiven", r => _freeSpins.Add(r)));
        }

        [Fact]
        public void CubsAndJoeysSuperFreeSpinsPopupShowsTheRewardAndGrantsItOnStart()
        {
            Start("CubsAndJoeysSuperFreeSpins", "{\"info\":{\"roundId\":0},\"items\":[],\"combinations\":[{\"combinationId\":1,\"features\":[]," +
                "\"rewards\":[{\"type\":\"FREE_SPINS\",\"info\":{\"fsmode\":2,\"amount\":12,\"totalBetValue\":5000}}]}]}",
                (0, GameOver));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("free_spins_txt")) == "12", 10000);

            Tap("btn_start");
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 10000);
            var reward = (BonusFreeSpinsRewardDataDto)_freeSpins.Single();
            Assert.Equal((12, 2, 5000d), (reward.FreeSpins, reward.FreeSpinMode, reward.TotalBetValue));
            Assert.Single(_server.RequestsTo("bonusgame/game/g-1/0"));
        }

        private const string GameOver = "{\"gameOver\":true,\"selectedItems\":[],\"combinations\":[]}";

        /// <summary>
        /// Stores the service's one open game of the type (g-1) and its preview, answers the picks (item id, answer),
        /// and starts the type's bonus game as a machine's feature does.
        /// </summary>
        private void Start(string type, string preview, params (int Item, string Answer)[] picks)
        {
            _server.Store("bonusgame/games/" + type, "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"" + type + "\"}]}");
            _server.Store("bonusgame/game/g-1", preview);
            foreach (var pick in picks)
                _server.Store("bonusgame/game/g-1/" + pick.Item, pick.Answer);
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, type, BonusLaunchModes.Mfe)));
        }

        /// <summary>Taps the named button once it is shown and can be tapped.</summary>
        private void Tap(string id) => FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
        {
            var button = Lobby().BfSearch<ButtonNode>(id);
            if (button == null || button.Disabled)
                return false;
            button.Tap();
            return true;
        }), 10000);

        private string TextOf(string id)
        {
            var node = Lobby().BfSearch<AbstractNode>(id);
            return node == null ? null : (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text;
        }

        private ContainerNode Lobby() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
