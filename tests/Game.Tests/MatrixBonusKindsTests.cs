using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArtEngine.Base.ArtEngine.Loader;
using Autofac;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Composition;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using DynamicConfig;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The bonus kinds of the slot engine's feature matrix in a data-driven machine (machine 3) whose package names machine 15's
    /// components and the bonus kind's: a spin whose answer starts the bonus game plays it to its end, its win credited. The art
    /// engine's bonus (the package's "art" component, its script's bonus start and click steps); the dice, wheel and tally-box
    /// bonuses are not played (see the README).
    /// </summary>
    [Collection("App")]
    public sealed class MatrixBonusKindsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "matrix-bonus-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly IEventBusService _bus;

        public MatrixBonusKindsTests()
        {
            // The content tree is read at start: machine 3's package and scenes are written before it (its components' list when
            // it is loaded). The art bonus's board (a pick button).
            Machine15.WriteContent(_root, 3);
            Directory.CreateDirectory(Path.Combine(_root, "game3/slot/popups/bonus"));
            File.WriteAllText(Path.Combine(_root, "game3/slot/popups/bonus/scene.object"), "board/pick");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            _bus = _app.Resolve<IEventBusService>();
        }

        /// <summary>Writes machine 3's package: machine 15's components by their feature-matrix names and the given ones; loads the
        /// machine from the lobby (its bonus played from its package's config when told so).</summary>
        private void LoadMachine3(bool isJsonConfBonus, params string[] components)
        {
            var matrix = BRITEVEX.Machines.SlotEngine.SlotComponentsFeatureMatrix.CreateFeatureMatrix();
            var names = MachinesMoreTests.ComposedByTheMachineTables(_session, 15)
                .Select(c => c.Type.Name).Where(n => matrix.ContainsKey(n) && n != "BetModeSwitcherComponent").ToList();
            File.WriteAllText(Path.Combine(_root, "game3/config/conf.json"),
                "{\"Components\":[" + string.Join(",", names.Select(n => $"{{\"name\":\"{n}\"}}").Concat(components)) + "]}");
            Machine15.Load(_app, _server, _session, id: 3,
                game: new GameModel(new MachineModel(new MachineDto { id = 3, name = "m3", resourceId = 3, isV3 = true, isJsonConfBonus = isJsonConfBonus }), "regular"));
        }

        /// <summary>Spins once: the answer has a bet of 100 and no win, the balance given and more result fields (a bonus game started).</summary>
        private void Spin(double balance, string result = "")
        {
            _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"winAmount\":0," +
                "\"linesCount\":20,\"winLines\":[],\"features\":[],\"featureStates\":[]" + result + "},\"features\":{\"jackpot\":{}}," +
                "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":" + balance + "}}");
            _app.Host.Run(() => _bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
        }

        private double Balance => _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance);

        /// <summary>The screen the player sees (where the art engine's popups are shown).</summary>
        private AbstractNode Screen => ((SF.Common.View.ViewContext)_app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext).View;

        [Fact]
        public void AnArtBonusStartedByASpinIsPlayedByItsScriptsStartAndClickStepsAndItsWinCredited()
        {
            // The package's art: the bonus game's script asks the server to start the bonus and shows its board; on the pick's
            // tap it sends the pick and closes the board, which ends the bonus game.
            LoadMachine3(true, "{\"name\":\"art\",\"res\":[{\"resId\":\"bonus\",\"path\":\"slot/popups/bonus/scene.object\"}]," +
                "\"triggers\":[{\"trigger\":\"StartBonusGame\",\"featureId\":\"bonus\",\"animId\":\"bonus\",\"level\":0,\"isWait\":true}],\"anims\":[" +
                Anim("bonus", "{\"type\":\"requestStartBonusGame\"}", "{\"type\":\"showMode\",\"resId\":\"bonus\",\"eventName\":\"BonusGameEnded\"}",
                    "{\"type\":\"onClick\",\"resId\":\"bonus.pick\",\"animId\":\"pick\",\"index\":\"4\"}") + "," +
                Anim("pick", "{\"type\":\"requestClickBonusItem\"}", "{\"type\":\"closeMode\",\"resId\":\"bonus\"}") + "]}");
            var balance = Balance;
            _server.Enqueue("slots/startBonusGame", 200, "{\"bonusUniqueId\":77,\"bonusState\":\"OPEN\",\"totalWin\":0}");
            _server.Enqueue("slots/bonusChoose", 200, "{\"bonusUniqueId\":77,\"bonusState\":\"CLOSED\",\"totalWin\":300,\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}}}");
            Spin(balance - 100, ",\"bonus\":true,\"bonusChoosenRoom\":2");

            // The bonus starts in the spin's room; the player taps the board's pick, whose item the click sends.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<WidgetNode>(Screen, "pick")) != null, 30000);
            Assert.Contains("userChoice=2", _server.RequestsTo("slots/startBonusGame").Single().Body);
            _app.Host.Run(() => FeatureLogin.Find<WidgetNode>(Screen, "pick").Touch(new Monosyne.Events.UpEvent()));
            FeatureLogin.WaitUntil(() => Balance == balance - 100 + 300, 30000);
            var choose = _server.RequestsTo("slots/bonusChoose").Single().Body;
            Assert.Contains("userChoice=4", choose);
            Assert.Contains("bonusId=77", choose);

            // The bonus game ended: the machine is back to its spins.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<WidgetNode>(Screen, "pick")) == null, 30000);
            Spin(balance + 100);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("slots/spin").Count == 2, 30000);
        }

        private static string Anim(string animId, params string[] steps) =>
            $"{{\"animId\":\"{animId}\",\"actionList\":[{{\"type\":\"series\",\"anim\":[{string.Join(",", steps)}]}}]}}";

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
