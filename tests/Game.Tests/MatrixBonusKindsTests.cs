using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ArtEngine.Base.ArtEngine.Loader;
using Autofac;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Composition;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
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
    /// The bonus kinds of the slot engine's feature matrix in a data-driven machine (machine 3) whose package names machine 15's
    /// components and the bonus kind's: a spin whose answer starts the bonus game plays it to its end, its win credited. The art
    /// engine's bonus (the package's "art" component, its script's bonus start and click steps) and the wheel bonus (its
    /// mini-game component, in a machine of a cash slot's components); the tally-box bonus is not played (see the README).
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

        /// <summary>Writes a data-driven machine's package (machine 3's, or another's of the machine tables): the given machine's components by their feature-matrix names (a machine's own one by the
        /// name of the one it replaces) and the given ones (one named as one of the machine's in its place); loads the machine from the lobby (its bonus played from its package's config
        /// when told so).</summary>
        private void LoadMachine(int id, int from, bool isJsonConfBonus, params string[] components) =>
            LoadMachine(_app, _server, _session, _root, id, from, isJsonConfBonus, components);

        internal static void LoadMachine(TestApp app, GameServerStandIn server, ILifetimeScope session, string root, int id, int from, bool isJsonConfBonus,
            params string[] components)
        {
            var matrix = BRITEVEX.Machines.SlotEngine.SlotComponentsFeatureMatrix.CreateFeatureMatrix();
            var names = MachinesMoreTests.ComposedByTheMachineTables(session, from)
                .Select(c => matrix.ContainsKey(c.Type.Name) ? c.Type.Name : c.BaseType?.Name)
                .Where(n => n != null && matrix.ContainsKey(n) && !matrix[n].Item2.IsAbstract && n != "BetModeSwitcherComponent" && n != "StartExternalBonusGameComponent")
                .Where(n => !components.Any(c => c.StartsWith($"{{\"name\":\"{n}\""))).Distinct().ToList();
            // A feature builder's entry names its data-driven feature sets (none) and the event that analyses again after a mini-game.
            var builder = typeof(BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponentBase);
            const string Builder = ",\"isMultiWinLines\":true,\"DDFeature\":[],\"minigameEndedEventId\":\"MinigameEndedEvent\"";
            File.WriteAllText(Path.Combine(root, $"game{id}/config/conf.json"),
                "{\"Components\":[" + string.Join(",", names.Select(n => $"{{\"name\":\"{n}\"" + (builder.IsAssignableFrom(matrix[n].Item2) ? Builder : "") + "}")
                    .Concat(components)) + "]}");
            Machine15.Load(app, server, session, id: id,
                game: new GameModel(new MachineModel(new MachineDto { id = id, name = "m" + id, resourceId = id, isV3 = true, isJsonConfBonus = isJsonConfBonus }), "regular"));
        }

        /// <summary>Writes machine 23's content (a cash slot's, 502's); given the server, stores its SweetToothFactory bonus games (none).</summary>
        internal static void WriteMachine23(string root, GameServerStandIn server = null)
        {
            MachinesMoreTests.WriteFeatureManagerMachineContent(root, 23);
            Machine15.WriteContent(root, 23, MachinesMoreTests.FieldNodes + MachinesMoreTests.SweetToothNodes);
            foreach (var type in new[] { "SweetToothFactoryMissionSelectorWheel", "SweetToothFactoryFinalWheel", "SweetToothFactoryCoinGrab", "SweetToothFactoryLastCoinGrab" })
                server?.Store("bonusgame/games/" + type, "{\"games\":[]}");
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
            LoadMachine(3, 15, true, "{\"name\":\"art\",\"res\":[{\"resId\":\"bonus\",\"path\":\"slot/popups/bonus/scene.object\"}]," +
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

        [Fact]
        public void AWheelBonusStartedByASpinSpinsItsWheelToTheServersSectorAndItsWinIsCredited()
        {
            // A data-driven machine (23, which no mini-game table holds) of a cash slot's (502's) components: the
            // wheel's actions play on its multi-engine reel engine's bridge; its bonus is started by the slot's bonus starter.
            WriteMachine23(_root, _server);
            // The wheel's board (its scene in the machine's bonus folder): the wheel, its sword and glow, the sectors' labels.
            Directory.CreateDirectory(Path.Combine(_root, "game23/bonus/round0"));
            File.WriteAllText(Path.Combine(_root, "game23/bonus/round0/scene.object"), string.Join("\n",
                new[] { "main", "wheel", "wheel_bg", "wheel_shield", "fs_indicator/free_spins_panel_value:Monosyne.Scene.V3.BitmapTextNode", "txt_value",
                    "winGlow", "sword", "sound_wheel_rotation", "sound_silver_wheel", "sound_golden_wheel", "spin_again", "sound_ticker",
                    "bottom_panel_txt_value:Monosyne.Scene.V3.BitmapTextNode" }
                .Concat(Enumerable.Range(0, 12).SelectMany(i => new[] { $"item_txt_{i}/txt_value:Monosyne.Scene.V3.BitmapTextNode",
                    $"item_txt_{i}/free_spins_value:Monosyne.Scene.V3.BitmapTextNode" }))));
            LoadMachine(23, 502, false, "{\"name\":\"StartBonusGameComponent\"}", "{\"name\":\"EndBonusCompositeEventHandler\"}", "{\"name\":\"ReelEngineBridgeComponent\"}", "{\"name\":\"WheelBonusMiniGameComponent\"}");
            var balance = Balance;
            // The bonus's one pick: its regular wheel's sectors, then the second sector won, 300 coins, no picks left.
            _server.Enqueue("slots/startBonusGame", 200, "{\"bonusUniqueId\":77,\"bonusState\":\"OPEN\",\"totalWin\":0,\"additionalValues\":{" +
                "\"regularWheelPrizes\":[{\"id\":0,\"value\":100,\"type\":\"coins\"},{\"id\":1,\"value\":300,\"type\":\"coins\"}]," +
                "\"goldenWheelPrizes\":[],\"picksCount\":1,\"goldenPicksCount\":0}}");
            _server.Enqueue("slots/bonusChoose", 200, "{\"bonusUniqueId\":77,\"bonusState\":\"CLOSED\",\"totalWin\":300,\"additionalValues\":{" +
                "\"wonItemId\":1,\"jackpotWinAmount\":0.0,\"picksCount\":0,\"goldenPicksCount\":0},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}}}");
            var idle = 0;
            using var idleEntered = _bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "OnEnteringIdle", () => Interlocked.Increment(ref idle));
            var idleBefore = _app.Host.Run(() => Volatile.Read(ref idle));
            Spin(balance - 100, ",\"bonus\":true,\"bonusChoosenRoom\":2");

            // The bonus starts in the spin's room; the wheel is spun (its one pick sent with the bonus's id), stops on the
            // server's sector and its win is credited.
            FeatureLogin.WaitUntil(() => Balance == balance - 100 + 300, 30000);
            Assert.Contains("userChoice=2", _server.RequestsTo("slots/startBonusGame").Single().Body);
            var choose = _server.RequestsTo("slots/bonusChoose").Single().Body;
            Assert.Contains("userChoice=0", choose);
            Assert.Contains("bonusId=77", choose);

            // Once the wheel has stopped the bonus game ends and the machine is back in Idle: the next spin is played.
            FeatureLogin.WaitUntil(() => Volatile.Read(ref idle) == idleBefore + 1, 30000);
            Spin(balance + 100);
            FeatureLogin.WaitUntil(() => Volatile.Read(ref idle) == idleBefore + 2 && Balance == balance + 100, 30000);
            Assert.Equal(2, _server.RequestsTo("slots/spin").Count);
        }

        [Fact]
        public void ADiceBonusStartedByASpinRollsItsDiceToItsLastLevelAndItsWinIsCredited()
        {
            // A data-driven machine (23, which no mini-game table holds) of a cash slot's (502's) components, as the wheel's, with
            // the dice bonus kind. Its board (its "@" scene in the machine's bonus folder): the start button, eight dice to roll,
            // the meter and its labels.
            WriteMachine23(_root, _server);
            Directory.CreateDirectory(Path.Combine(_root, "game23/bonus/round0"));
            File.WriteAllText(Path.Combine(_root, "game23/bonus/round0/scene@.object"), string.Join("\n",
                new[] { "game", "anim_jp", "small_win_anim", "total_win_anim", "item_play_again", "play_again", "progres_anim", "txt_roll",
                    "total_win_sound", "jackpot_sound", "progress_sound", "dice_rolling_win", "dice_rolling_sound", "play_again_sound", "sound_bg",
                    "board/btn_back", "board/progress:ProgressBarNode", "board/txt_totalWin:Monosyne.Scene.V3.BitmapTextNode",
                    "board/txt_8:Monosyne.Scene.V3.BitmapTextNode" }
                .Concat(Enumerable.Range(0, 8).SelectMany(i => new[] { $"dice_{i}", $"board/btn_item_{i}", $"board/txt_{i}:Monosyne.Scene.V3.BitmapTextNode" }))));
            LoadMachine(23, 502, false, "{\"name\":\"StartBonusGameComponent\"}", "{\"name\":\"EndBonusCompositeEventHandler\"}", "{\"name\":\"ReelEngineBridgeComponent\"}", "{\"name\":\"DiceBonusMiniGameComponent\"}");
            var balance = Balance;
            // A first start (no bonus items yet), the meter's coins; the roll ends the bonus: its last level, 300 coins.
            _server.Enqueue("slots/startBonusGame", 200, "{\"bonusUniqueId\":77,\"bonusState\":\"OPEN\",\"totalWin\":0,\"bonusItemInfo\":{}," +
                "\"additionalValues\":{\"COINS\":[100,200,300],\"LEVEL_TYPE\":\"pick\",\"KEYPOSITION\":0,\"PRIZE_POOLS\":5000.0}}");
            _server.Enqueue("slots/bonusChoose", 200, "{\"bonusUniqueId\":77,\"bonusState\":\"CLOSED\",\"totalWin\":300,\"levelAmount\":300," +
                "\"bonusItemInfo\":{},\"additionalValues\":{\"LEVEL_TYPE\":\"playAgain\",\"KEYPOSITION\":0},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}}}");
            Spin(balance - 100, ",\"bonus\":true,\"bonusChoosenRoom\":2");

            // The bonus starts in the spin's room; the player starts it, then rolls (the third die's button); the roll is sent
            // with the bonus's id, and the bonus's win is credited.
            // (On its board: the machine's top panel has a back button of its own.)
            WidgetNode Button(string id) => _app.Host.Run(() =>
                FeatureLogin.Find<AbstractNode>(Screen, "board") is AbstractNode board ? FeatureLogin.Find<WidgetNode>(board, id) : null);
            FeatureLogin.WaitUntil(() => Button("btn_back") != null, 30000);
            Assert.Contains("userChoice=2", _server.RequestsTo("slots/startBonusGame").Single().Body);
            // (A tap before its button is waited for goes unheard, as a player's would: the player taps until the roll is sent.)
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Button("btn_back").Touch(new Monosyne.Events.UpEvent()));
                _app.Host.Run(() => Button("btn_item_2").Touch(new Monosyne.Events.UpEvent()));
                return _server.RequestsTo("slots/bonusChoose").Count == 1;
            }, 30000);
            FeatureLogin.WaitUntil(() => Balance == balance - 100 + 300, 30000);
            var choose = _server.RequestsTo("slots/bonusChoose").Single().Body;
            Assert.Contains("userChoice=2", choose);
            Assert.Contains("bonusId=77", choose);

            // The closed answer was the last roll: the bonus game ended and the machine is back to its spins.
            FeatureLogin.WaitUntil(() => Button("btn_back") == null, 30000);
            Spin(balance + 100);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("slots/spin").Count == 2, 30000);
        }

        [Fact]
        public void AMachineWhoseMegaWinPopupWatchesItsJackpotsTakesItsSetupAndSpinsOnAfterASpin()
        {
            // The package's mega win popup is the one with its jackpots (ids 1 and 2, of the slot's jackpot component) and its delay
            // per wild; the plain one is a dev build's only.
            LoadMachine(3, 15, false, "{\"name\":\"MegaWinPopupComponent\",\"isDev\":true}", "{\"name\":\"JackpotComponent\"}",
                "{\"name\":\"MegaWinPopupWithJackpotComponent\",\"JackpotIds\":[1,2],\"delayTime\":10}");
            var balance = Balance;
            var idle = 0;
            using var idleEntered = _bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "OnEnteringIdle", () => Interlocked.Increment(ref idle));
            Spin(balance - 100);

            // The spin's end runs through the popup's handler and the machine is back in Idle: the next spin is played.
            FeatureLogin.WaitUntil(() => Volatile.Read(ref idle) == 1 && Balance == balance - 100, 30000);
            Spin(balance - 200);
            FeatureLogin.WaitUntil(() => Volatile.Read(ref idle) == 2 && Balance == balance - 200, 30000);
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
