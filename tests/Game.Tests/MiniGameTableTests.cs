using System;
using System.IO;
using System.Linq;
using EventBus.Extensions;
using Autofac;
using DynamicConfig;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using BRITEVEX.Orchestrator.Registration;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 126's mini-game table in the running program: a machine of the machine tables loaded from the lobby (as
    /// MachinesMoreTests loads them) whose spin starts the bonus game the table maps the machine to.
    /// </summary>
    [Collection("App")]
    public sealed class MiniGameTableTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "mini-game-table-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MiniGameTableTests()
        {
            // Machine 457's content (a feature-manager machine's, with its free-spins multiplier) and its bonus board: the
            // regular and the super free spins to pick, each with its texts' patterns and its multiplier text.
            MachinesMoreTests.WriteFeatureManagerMachineContent(_root, 457);
            Machine15.WriteContent(_root, 457, MachinesMoreTests.FieldNodes + "\nmultiplier:Monosyne.Scene.V3.ControlNode\nmultiplier/fs_counter:Monosyne.Scene.V3.BitmapTextNode");
            Directory.CreateDirectory(Path.Combine(_root, "game457/bonus/round0"));
            File.WriteAllText(Path.Combine(_root, "game457/bonus/round0/scene.object"), string.Join("\n", new[] { 0, 1 }.SelectMany(i => new[]
            {
                $"items/item_{i}:ButtonNode", $"items/item_{i}/texts/txt_all_wins_are_1:Monosyne.Scene.V3.BitmapTextNode={{0}}/{{1}}/{{2}}",
                $"items/item_{i}/texts/txt_all_wins_are_2:Monosyne.Scene.V3.BitmapTextNode=x{{0}}", $"items/item_{i}/txt_multiplier:Monosyne.Scene.V3.MultilineBitmapTextNode",
            })));
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        private const string Bet = "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}}";

        /// <summary>The spin that triggers the machine's bonus (no win), leaving the given balance.</summary>
        private void EnqueueBonusSpin(double balance) =>
            _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"linesCount\":20," +
                "\"features\":[],\"featureStates\":[],\"winAmount\":0,\"winLines\":[],\"bonus\":true,\"bonusChoosenRoom\":0},\"features\":{\"jackpot\":{}}," + Bet +
                ",\"userStatus\":{\"balanceInCoins\":" + balance + "}}");

        [Fact]
        public void Machine457sSpinStartsItsOwnRobinHoodBonusWhoseBoardShowsTheServersPrizesAndSendsThePick()
        {
            Machine15.Load(_app, _server, _session, id: 457);

            // The spin that triggers the bonus; its start gives the two prizes (10 spins at x2, 5 spins at x2, x3 or x5); the
            // pick of the super spins closes it.
            EnqueueBonusSpin(900);
            _server.Enqueue("slots/startBonusGame", 200, "{\"bonusState\":\"OPEN\",\"bonusUniqueId\":7,\"totalbet\":100,\"bonusItemInfo\":{\"pickedItems\":[" +
                "{\"PrizeWins\":[{\"WinType\":\"FREE_SPINS\",\"Value\":10},{\"WinType\":\"FREE_SPINS_BET_MULTIPLIER\",\"Value\":2}]},{\"PrizeWins\":[{\"WinType\":\"FREE_SPINS\",\"Value\":5}," +
                string.Join(",", new[] { 2, 3, 5 }.Select(m => "{\"WinType\":\"RANDOM_FREE_SPINS_MULTIPLIER\",\"Value\":" + m + "}")) + "]}]}," + Bet + "}");
            _server.Enqueue("slots/bonusChoose", 200, "{\"bonusState\":\"CLOSED\",\"bonusUniqueId\":7,\"userSelection\":1,\"totalbet\":100," + Bet + "}");
            var bus = _app.Resolve<IEventBusService>();
            var root = ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;
            string Multiplier(string item) => _app.Host.Run(() => FeatureLogin.Find<MultilineBitmapTextNode>(FeatureLogin.Find<ButtonNode>(root, item), "txt_multiplier")?.TextRenderer.Text);
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));

            // The table's bonus of 457 is started on the server and shows the prizes on its board.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(root, "item_1")) != null && Multiplier("item_1") == "2/3/5", 30000);
            Assert.Contains("gameSubTypeId=457", _server.RequestsTo("slots/startBonusGame").Single().Body);
            Assert.Equal("x2", Multiplier("item_0"));

            // The super spins picked: the pick is sent with the bonus's id.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(root, "item_1").Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("slots/bonusChoose").Count == 1, 30000);
            var choose = _server.RequestsTo("slots/bonusChoose").Single().Body;
            Assert.Contains("userChoice=1", choose);
            Assert.Contains("bonusId=7", choose);
        }

        [Fact]
        public void Machine398sSpinStartsItsPrinceBonusWhosePickIsSentAndWhoseWinIsCredited()
        {
            // Machine 398 (a feature-manager machine, its jackpot texts) and its bonus's scenes: the intro, the board (three picks), the win.
            MachinesMoreTests.WriteFeatureManagerMachineContent(_root, 398);
            foreach (var scene in new[] { "intro/scene:popup/btn_start:ButtonNode", "round0/scene:items/item_0:ButtonNode\nitems/item_1:ButtonNode\nitems/item_2:ButtonNode",
                         "win/scene:popup/btn_backToGame:ButtonNode\npopup/ckx_share:SF.Common.UI.ModelView.CheckBoxNode\npopup/txt_totalWin:Monosyne.Scene.V3.BitmapTextNode" })
            {
                Directory.CreateDirectory(Path.Combine(_root, "game398/bonus", Path.GetDirectoryName(scene.Split(':')[0])));
                File.WriteAllText(Path.Combine(_root, "game398/bonus", scene.Split(':')[0] + ".object"), scene.Substring(scene.IndexOf(':') + 1));
            }
            Machine15.Load(_app, _server, _session, id: 398);
            double Balance() => _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance);
            var balance = Balance();
            EnqueueBonusSpin(balance - 100);
            _server.Enqueue("slots/startBonusGame", 200, "{\"bonusState\":\"OPEN\",\"bonusUniqueId\":8,\"totalbet\":100,\"totalWin\":0," + Bet + "}");
            _server.Enqueue("slots/bonusChoose", 200, "{\"bonusState\":\"CLOSED\",\"bonusUniqueId\":8,\"amount\":3,\"totalbet\":100,\"totalWin\":300," + Bet + "}");
            var bus = _app.Resolve<IEventBusService>();
            var root = ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;
            // The player taps what is shown: the intro's start, the second pick, the win's back button.
            void Tap(string id) => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(root, id)?.Tap());
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));

            FeatureLogin.WaitUntil(() => { Tap("btn_start"); Tap("item_1"); return _server.RequestsTo("slots/bonusChoose").Count == 1; }, 30000);
            Assert.Contains("gameSubTypeId=398", _server.RequestsTo("slots/startBonusGame").Single().Body);
            var choose = _server.RequestsTo("slots/bonusChoose").Single().Body;
            Assert.Contains("userChoice=1", choose);
            Assert.Contains("bonusId=8", choose);
            // The closed answer ends it: its win credited and shown on the win popup; not shared (the share box unticked), back to the game.
            FeatureLogin.WaitUntil(() => Balance() == balance - 100 + 300 &&
                _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(root, "txt_totalWin")?.TextRenderer.Text) == "300", 30000);
            _app.Host.Run(() => FeatureLogin.Find<SF.Common.UI.ModelView.CheckBoxNode>(root, "ckx_share").Tap());
            Tap("btn_backToGame");
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(root, "item_1")) == null, 30000);
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
