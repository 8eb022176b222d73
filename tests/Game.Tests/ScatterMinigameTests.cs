using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Contracts.Balance;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The server-side scatter mini-game of a machine loaded from the lobby (as MachinesMoreTests loads and spins one): a spin
    /// whose answer is a mini-game scatter shows the scatter panel; the pick tapped is asked of the game server
    /// ("spinMiniGameWin") and its win is credited.
    /// </summary>
    [Collection("App")]
    public sealed class ScatterMinigameTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "scatter-minigame-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        /// <summary>The scatter panel's three picks, each a button showing its value on its score text.</summary>
        private static readonly string ScatterNodes = string.Concat(Enumerable.Range(0, 3).Select(i =>
            $"\nscatter/scatter_{i}/btn:ButtonNode\nscatter/scatter_{i}/btn/score:Monosyne.Scene.V3.BitmapTextNode"));

        public ScatterMinigameTests()
        {
            // The data-driven machine's content (its package is written once the machine tables are at hand).
            Machine15.WriteContent(_root, 3, ScatterNodes);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        private double Balance => _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance);

        private AbstractNode Screen => ((SF.Common.View.ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;

        private string State(string id) => _app.Host.Run(() => FeatureLogin.Find<ControlNode>(Screen, id)?.StateMachine.ActiveState?.Id);

        /// <summary>Spins the loaded machine into its scatter mini-game (a "MINI_GAME" scatter of three scatter icons, no win) and
        /// waits for its panel.</summary>
        private void SpinIntoTheScatterMiniGame(double balance)
        {
            _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,7,8,9],[2,3,4,1,6],[1,8,9,2,3]],\"totalBet\":100,\"winAmount\":0," +
                "\"linesCount\":20,\"winLines\":[],\"features\":[],\"featureStates\":[],\"scatter\":true,\"scatterType\":\"MINI_GAME\",\"minigameId\":1}," +
                "\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":" + balance + "}}");
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
            FeatureLogin.WaitUntil(() => State("scatter") == "show", 30000);
        }

        private void TapPick(int index) =>
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(FeatureLogin.Find<ControlNode>(Screen, "scatter_" + index)).Tap());

        private string Score(int index) =>
            _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(FeatureLogin.Find<ControlNode>(Screen, "scatter_" + index), "score").TextLineRenderer.Text);

        /// <summary>Loads a data-driven machine (as MachinesMoreTests builds machine 3) of machine 15's components, with the feature
        /// matrix's scatter mini-game paying coins and the bottom panel whose total win it sets; without the slot state component,
        /// whose scatter start reads the machine's mini-game manager, which no file holds (the panel's picks then keep their
        /// places instead of being put on the scatter icons, whose places the slot state gives).</summary>
        private void LoadMachineWithAScatterMiniGameOfCoins()
        {
            var matrix = BRITEVEX.Machines.SlotEngine.SlotComponentsFeatureMatrix.CreateFeatureMatrix();
            var names = MachinesMoreTests.ComposedByTheMachineTables(_session, 15).Select(c => c.Type.Name)
                .Where(n => matrix.ContainsKey(n) && n != "BetModeSwitcherComponent" && n != "SlotStateComponent")
                .Select(n => n == "FaceliftBottomPanelComponentOld" ? "FaceliftScatterBottomPanelComponent" : n);
            File.WriteAllText(Path.Combine(_root, "game3/config/conf.json"), Newtonsoft.Json.JsonConvert.SerializeObject(new
            {
                Components = names.Select(n => (object)new { name = n }).Append(new { name = "ScatterMinigameComponent", IsWinCoins = true })
            }));
            Machine15.Load(_app, _server, _session, id: 3);
        }

        [Fact]
        public void AScatterMiniGameOfCoinsAsksThePickOfTheServerAndCreditsItsWin()
        {
            LoadMachineWithAScatterMiniGameOfCoins();
            var balance = Balance;
            SpinIntoTheScatterMiniGame(balance);

            // The player picks the second: the server answers the picks' values and the balance with the second's.
            _server.Enqueue("slots/spinMiniGameWin", 200, "{\"possibleWins\":[500,1000,2000],\"winType\":\"NORMAL\",\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":" + (balance + 1000) + "}}");
            TapPick(1);
            FeatureLogin.WaitUntil(() => Balance == balance + 1000, 30000);
            Assert.Contains("&choose=1", _server.RequestsTo("slots/spinMiniGameWin").Single().Body);
            // Each pick shows its value; the panel is closed once the mini-game is over.
            FeatureLogin.WaitUntil(() => State("scatter") == "default", 30000);
            Assert.Equal(new[] { "500", "1,000", "2,000" }, Enumerable.Range(0, 3).Select(Score));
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
