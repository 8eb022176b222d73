using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ArtEngine.Base.ArtEngine.Loader;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.MAAS.Machines.DataBuilder;
using BRITEVEX.MAAS.Machines.MatrixProviders;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Composition;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Games.API.Model;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The MAAS machines other than 526 (MachinesMoreTests) loaded from the lobby and spun through their game's service: the
    /// code-composed 528 and 531, and the data-driven ones whose package names their components (FarmInvaders 524, ZeusCash
    /// 527, SilverLionCG 512): each answer goes through the machine's own converters, and its art engine's data builders.
    /// </summary>
    [Collection("App")]
    public sealed class MaasMachinesMoreTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "maas-machines-more-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MaasMachinesMoreTests()
        {
            // The content tree is read at start: each machine's content is written before it.
            const string text = ":Monosyne.Scene.V3.BitmapTextNode";
            WriteContent(528);
            // 531's free-spins counters, multiplier and end popup, its bonus game's holder and its personal jackpot's popup.
            WriteContent(531, nodes: $"\nfs_Win/txt_totalWin{text}\nfs_Win/txt_spins{text}\nfs_Win/btn_backToGame:ButtonNode\nfsCounter_left/total_fs{text}" +
                $"\nfsCounter_left/numm_fs{text}\nfsCounter_right/total_fs{text}\nfsCounter_right/numm_fs{text}\nretrigger/num_rt{text}\nmultiplier/multiplier_txt{text}" +
                $"\nfeature_holder_states\njp_Win/txt_jpWin{text}\njp_Win/close_btn:ButtonNode\nanim_icons_holder_0");
            // The data-driven ones: their packages are written once the program runs (see Package).
            // (524's UFO anticipation's holder and the reels' cover, 527's Zeus)
            WriteContent(524, nodes: "\nufo_holder\ncover_reels");
            WriteContent(527, nodes: "\nzeus_holder/zeus");
            WriteContent(512);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        /// <summary>A MAAS machine's content (its package's components and scene nodes given): its start goes through the router,
        /// its pipes named by its routing config; a spin runs its "spin" pipe on the game's service.</summary>
        private void WriteContent(int id, string components = "", string nodes = "")
        {
            Machine15.WriteContent(_root, id, "\nwelcome_sound\nreels_holder/reels\nicons_holder_0/slot_start_0\nicons_holder_0/slot_end_0\nbackground/lights\nreels_free_spin\nreels_spin" + nodes);
            foreach (var scene in new[] { "icons/icons", "sounds/sounds", "sounds/background/scene", "anticipators/scene", "anticipators/ufo/scene" })
            {
                var file = Path.Combine(_root, $"game{id}/slot", scene + ".object");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, scene == "sounds/sounds" ? "welcome_sound\nanticipation_speed_up" : scene == "anticipators/ufo/scene" ? ":Monosyne.Scene.V3.RenderStatesNode" : "");
            }
            var config = Path.Combine(_root, $"game{id}/config");
            File.WriteAllText(Path.Combine(config, "conf.json"), "{\"Components\":[{\"RawConfig\":\"routing_config.json\"},{\"RawConfig\":\"machineConfig.json\"}" + components + "]}");
            File.WriteAllText(Path.Combine(config, "routing_config.json"), $"{{\"ServiceInfo\":{{\"ServiceName\":\"maas-{id}\"}},\"Pipes\":{{\"spin\":{{\"RequestPlacement\":0,\"HttpMethod\":1,\"IsAuto\":false}}}}}}");
            File.WriteAllText(Path.Combine(config, "machineConfig.json"), "{\"GameField\":{\"ReelsPositionsMapping\":{}}}");
        }

        /// <summary>Loads the MAAS machine of the id from the lobby until it is ready for a spin, spins it once with the game
        /// service's answer (its win fields given; and the start's more fields) and gives the spin's request body; the reels stop, the
        /// win of 250 is shown and the answer's balance set; then the machine's scope is checked as given.</summary>
        private string LoadAndSpin(int id, string win = "\"winInfo\":{\"winAmount\":250}", string start = "", Action<ILifetimeScope> check = null)
        {
            var machine = Load(id, start);
            var balance = _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance);
            _server.Enqueue($"maas/{id}/spin", 200, "{" + Field + "," + win + ",\"userBalance\":{\"balanceInCoins\":" + (balance + 150) + "}}");
            var bus = _app.Resolve<IEventBusService>();
            var stopped = 0;
            BRITEVEX.EventBusExtensions.Params.MachineActivity.SpinResponseCoinsData coins = null;
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStopped", () => Interlocked.Exchange(ref stopped, 1)))
            using (bus.Subscribe<BRITEVEX.EventBusExtensions.Params.MachineActivity.SpinResponseCoinsData>("BRITEVEX.Machines:MachinesActivity",
                "SpinResponseCoinsReceived", d => Volatile.Write(ref coins, d)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref coins) != null && Volatile.Read(ref stopped) == 1, 30000);
            }
            Assert.Equal(250, coins.WinAmount);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance) == balance + 150, 30000);
            if (check != null)
                _app.Host.Run(() => check(machine));
            return _server.RequestsTo($"maas/{id}/spin").Single().Body;
        }

        /// <summary>Loads the MAAS machine of the id from the lobby until it is ready for a spin (its start's more fields given).</summary>
        private ILifetimeScope Load(int id, string start = "")
        {
            _server.Store($"maas-router/{id}", "[{\"service\":\"smart-bets-service\",\"data\":{\"bets\":{\"100\":\"t-100\",\"200\":\"t-200\"},\"lastBet\":100,\"higherMaxBet\":false}}," +
                $"{{\"service\":\"maas-{id}\",\"data\":{{{Field},\"userStatus\":{{\"balanceInCoins\":1000}}{start}}}}}]");
            return Machine15.Load(_app, _server, _session, id: id,
                game: new GameModel(new MachineModel(new MachineDto { id = id, name = "m" + id, resourceId = id, isV3 = true, isMaasMachine = true }), "regular"));
        }

        /// <summary>The route to "spin" and the game field (the reels and lines) that the game's service answers.</summary>
        private static readonly string Field = "\"route\":{\"next\":\"spin\"},\"gameField\":{\"reels\":{" +
            string.Join(",", Enumerable.Range(0, 15).Select(i => $"\"p_{i / 3}_{i % 3}\":{3 + i % 5}")) + "},\"linesCount\":50}";

        /// <summary>Writes the package of the data-driven MAAS machine of the id (in no file): 526's components as the machine
        /// tables compose them, named by the feature matrix, the machine's own matrix's in place of those they stand for, and its
        /// art engine's triggers naming the machine's data builders (each playing the steps given for it, if any).</summary>
        private void Package(int id, Dictionary<string, Tuple<int, Type, Type, Type[]>> custom, IEnumerable<string> builders, string nodes = "",
            Dictionary<string, string> data = null, Dictionary<string, string> steps = null, params string[] more)
        {
            // (and the feature matrix's components of the names given, in place of those they stand for)
            custom = custom.Concat(SlotComponentsFeatureMatrix.CreateFeatureMatrix().Where(e => more.Contains(e.Key))).ToDictionary(e => e.Key, e => e.Value);
            var composed = MachinesMoreTests.ComposedByTheMachineTables(_session, 526);
            var matrix = SlotComponentsFeatureMatrix.CreateFeatureMatrix().Where(e => !custom.ContainsKey(e.Key)).Concat(custom).ToList();
            // What the slot engine appends itself is left out.
            var own = new[] { typeof(BetModeSwitcherComponent), typeof(BRITEVEX.Machines.Slots.Games.Common.SharingComponent), typeof(MachineSidePanelsComponent) };
            var names = composed.Where(c => !own.Contains(c.Type)).Select(c =>
                custom.FirstOrDefault(e => e.Value.Item3 != null && (e.Value.Item3 == c.BaseType || e.Value.Item3 == c.Type)).Key ??
                matrix.FirstOrDefault(e => e.Value.Item2 == c.Type).Key).Where(n => n != null).Distinct().ToList();
            names.AddRange(custom.Keys.Except(names));
            var art = "{\"name\":\"art\",\"triggers\":[" + string.Join(",", builders.Select(b =>
                $"{{\"trigger\":\"GetFeatureAnimationAfterReelsStop\",\"featureId\":\"{b}\",\"animId\":\"{(steps?.ContainsKey(b) == true ? b : "none")}\",\"level\":0,\"isWait\":false,\"builder\":\"{b}\"}}")) +
                "],\"anims\":[" + string.Concat((steps ?? new Dictionary<string, string>()).Select(e => $"{{\"animId\":\"{e.Key}\",\"actionList\":[{{\"type\":\"series\",\"anim\":[{e.Value}]}}]}},")) +
                "{\"animId\":\"none\",\"actionList\":[{\"type\":\"series\",\"anim\":[]}]}]}";
            // A feature builder's entry names its data-driven feature sets (none) and the event that analyses again after a mini-game.
            var builder = typeof(BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponentBase);
            WriteContent(id, nodes: nodes, components: string.Concat(names.Select(n => ",{\"name\":\"" + n + "\"" +
                (builder.IsAssignableFrom(matrix.First(e => e.Key == n).Value.Item2) ? ",\"DDFeature\":[],\"minigameEndedEventId\":\"MinigameEndedEvent\"" : "") +
                data?.FirstOrDefault(d => n.StartsWith(d.Key)).Value + "}")) + "," + art);
        }

        [Fact]
        public void FarmInvaders524IsLoadedFromTheLobbyAndSpun()
        {
            // Its package: its own pieces and the regular spin's reels animation (on its feature builder's win lines).
            Package(524, MaasFarmInvadersMatrixProvider.Matrix, MaasDataBuilderRegistry.MaasFarmInvadersDataBuilder.Keys, "\nufo_holder\ncover_reels",
                new Dictionary<string, string> { ["FarmInvadersMultiEngineFeatureBuilderComponent"] = ",\"isMultiWinLines\":true" },
                // (its pay lines builder's value played as the pay lines chosen, the event its pay lines component keeps them from)
                new Dictionary<string, string> { ["MaasFarmInvadersPayLinesDataBuilder"] =
                    "{\"type\":\"sendStringEvent\",\"topic\":\"WinLinesChanges\",\"event\":\"UserSelectedWinLines\",\"message\":\"{winLinesValue}\"}" },
                "DataDrivenRegularSpinAnimationComponent");
            // The win the icons' replacement delays comes on top of the answer's (its converter), the active pay lines and the
            // free spins played are converted too; its reels stop on the answer.
            LoadAndSpin(524, win: "\"winInfo\":{\"winAmount\":200},\"iconReplaced\":{\"winAmount\":50},\"paylines\":{\"paylines\":20}," +
                "\"farminvadersfreespins\":{\"playedFreeSpinAmount\":0,\"totalFreeSpinAmount\":0}", check: machine => ReelsStopOnTheAnswer(machine));
            // The answer's 20 pay lines (not the builder's fallback of 50) are the machine's: its next spin sends them.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
            FeatureLogin.WaitUntil(() => _server.RequestsTo("maas/524/spin").Count() == 2, 30000);
            Assert.Contains("\"paylines\":20", _server.RequestsTo("maas/524/spin").Last().Body);
        }

        [Fact]
        public void FarmInvaders524sSpinWithAnAnticipationShowsTheUfos()
        {
            // Its feature builder's anticipation by its UFO presenter: icon 3 (the answer's, on reels 0, 1 and 3), two of it start
            // the anticipation and three win.
            Package(524, MaasFarmInvadersMatrixProvider.Matrix, MaasDataBuilderRegistry.MaasFarmInvadersDataBuilder.Keys, "\nufo_holder\ncover_reels",
                new Dictionary<string, string> { ["FarmInvadersMultiEngineFeatureBuilderComponent"] = ",\"isMultiWinLines\":true,\"DDFeature\":[{\"name\":\"anticipation\"," +
                    "\"presenters\":[{\"name\":\"twinkAllPreviousWithUfo\"}],\"config\":[{\"TargetIconIds\":[3],\"PossibleIconsAmountPerReels\":[1,1,1,1,1]," +
                    "\"GameFieldId\":0,\"AnticipatorId\":0,\"Priority\":0,\"IconsNumForWin\":3,\"IconsMinNumForAnticipation\":2,\"SpinSpeed\":0," +
                    "\"AdditionalTimeInContinuous\":0,\"AnticipationAccelerateTime\":0}],\"GameFieldGeometryModel\":[{\"GameFieldIndex\":0,\"ReelsAmount\":5}]}]" },
                null, "MultiEngineAnticipationComponent", "DataDrivenRegularSpinAnimationComponent");
            var seen = new List<string>();
            var bus = _app.Resolve<IEventBusService>();
            var subscriptions = new[] { "AnticipationStarted", "UfoAnticipationWithLightning", "UfoAnticipationWithoutLightning", "AnticipationFinished" }
                .Select(e => bus.Subscribe<int>("AlienFarmers", e, reel => { lock (seen) seen.Add(e + " " + reel); })).ToList();
            LoadAndSpin(524);
            // (once the reels' anticipation plays, after they stopped)
            FeatureLogin.WaitUntil(() => seen.Count == 4);
            subscriptions.ForEach(s => s.Dispose());
            // The UFOs come in on the second icon's reel and fly over the rest, with lightning where the icon lands.
            Assert.Equal(new[] { "AnticipationStarted 1", "UfoAnticipationWithoutLightning 2", "UfoAnticipationWithLightning 3",
                "UfoAnticipationWithoutLightning 4" }, seen);
        }

        [Fact]
        public void ZeusCash527IsLoadedFromTheLobbyAndSpun()
        {
            Package(527, new MaasZeusCashMatrixProvider().Matrix, MaasDataBuilderRegistry.ZeusCashDataBuilder.Keys, "\nzeus_holder/zeus",
                new Dictionary<string, string> { ["MultiEngineFeatureBuilderComponent"] = ",\"isMultiWinLines\":true" }, null,
                "DataDrivenRegularSpinAnimationComponent");
            LoadAndSpin(527, check: machine => ReelsStopOnTheAnswer(machine));
        }

        [Fact]
        public void SilverLionCG512IsLoadedFromTheLobbyAndSpun()
        {
            // Its package: its cash slot pieces and the regular spin's reels animation (on the feature builder's win lines).
            Package(512, MaasSilverLionCGFeatureMatrixProvider.Matrix, MaasDataBuilderRegistry.MaasSilverLionCGSuperStacksDataBuilder.Keys,
                data: new Dictionary<string, string>
                {
                    // Its state machine's (the respin one, as its respin animation takes it) and icon enumerator's cash slot context (one
                    // engine, its icons), where its watermarks are held
                    ["SilverLionCG"] = ",\"stateMachineKey\":\"RespinGameStateMachine\",\"CashSlotContext\":{\"DefaultReelsModeIds\":[{\"name\":\"regular\"," +
                        "\"value\":0}],\"IndependentReelsModeIds\":[],\"iconIdsPerEngine\":[[3,4,5,6,7]]}",
                    ["SilverLionIconWatermarksReelEngineProxyComponent"] = ",\"watermarksHolderTemplate\":\"icons_holder_{0}\"",
                    ["MultiEngineFeatureBuilderComponent"] = ",\"isMultiWinLines\":true",
                }, more: new[] { "CashSlotMultiEngineIconRenderObjectComponent", "MultiIndependentReelEngineEventSystemComponent",
                    "DataDrivenRegularSpinAnimationComponent" });
            // Its watermarks' multipliers, from the start's table.
            LoadAndSpin(512, start: ",\"watermarkTable\":{\"data\":[{\"value\":2},{\"value\":5}]}", check: machine =>
            {
                // Its one engine takes the answer (reel by reel) into the response holder (its fake reels read it as the next spin's
                // reels start) and its reels stop on it.
                Assert.Equal(ReelsStopOnTheAnswer(machine), machine.Resolve<MultiEngineServiceComponentsHolder>().ResponseHolder.SubViewReels[0]);
            });
        }

        /// <summary>Checks that the machine's one engine's reels stopped on the answer's icons (reel by reel); gives them.</summary>
        private static List<List<int>> ReelsStopOnTheAnswer(ILifetimeScope machine)
        {
            var answer = Enumerable.Range(0, 5).Select(reel => Enumerable.Range(0, 3).Select(line => 3 + (3 * reel + line) % 5).ToList()).ToList();
            var engine = machine.Resolve<MultiEngineServiceComponentsHolder>().ReelEngineComponent.ReelEngines[0];
            Assert.Equal(answer, Enumerable.Range(0, 5).Select(reel => Enumerable.Range(0, 3).Select(line => engine.GetStopedIconIndex(reel, line)).ToList()).ToList());
            return answer;
        }

        [Fact]
        public void Machine528IsLoadedFromTheLobbyAndSpun()
        {
            Assert.Contains("t-100", LoadAndSpin(528));
        }

        [Fact]
        public void Machine531IsLoadedFromTheLobbyAndSpun()
        {
            Assert.Contains("t-100", LoadAndSpin(531));
        }

        [Fact]
        public void Machine531sBonusPipeIsSentOnceTheBonusGameItsSpinGaveEnds()
        {
            // A spin's answer gives an external bonus game and routes to the "bonusGame" pipe, which waits for that game's end.
            AddPipe(531, "bonusGame", false);
            Load(531);
            _server.Enqueue("maas/531/spin", 200, "{" + Field.Replace("\"spin\"", "\"bonusGame\"") + ",\"winInfo\":{\"winAmount\":0},\"externalgame\":{\"gameType\":\"SuperBucksBonus\",\"gameUID\":\"u-1\"}}");
            _server.Enqueue("maas/531/bonusGame", 200, "{" + Field + "}");
            var bus = _app.Resolve<IEventBusService>();
            BonusGameData started = null;
            var idle = 0;
            using (bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "StartBonusGameByGuid", d => Volatile.Write(ref started, d)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref started) != null, 30000);
            }
            Assert.Equal(("u-1", "SuperBucksBonus"), (started.Guid, started.Type));
            Assert.Empty(_server.RequestsTo("maas/531/bonusGame"));
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "OnEnteringIdle", () => Interlocked.Exchange(ref idle, 1)))
            {
                // The game's end (a type no part holds: its end told as the bonus game host tells it) sends the pipe, with no bet
                // token, and the machine goes back to Idle.
                _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "BonusGameEnded", started.Clone()));
                FeatureLogin.WaitUntil(() => _server.RequestsTo("maas/531/bonusGame").Count() == 1 && Volatile.Read(ref idle) == 1, 30000);
            }
            Assert.DoesNotContain("betToken", _server.RequestsTo("maas/531/bonusGame").Single().Body);
        }

        /// <summary>Gives the machine's routing config the pipe of the name (automatic or not) beside its "spin" pipe.</summary>
        private void AddPipe(int id, string pipe, bool auto) =>
            File.WriteAllText(Path.Combine(_root, $"game{id}/config/routing_config.json"), $"{{\"ServiceInfo\":{{\"ServiceName\":\"maas-{id}\"}},\"Pipes\":{{" +
                $"\"spin\":{{\"RequestPlacement\":0,\"HttpMethod\":1,\"IsAuto\":false}},\"{pipe}\":{{\"RequestPlacement\":0,\"HttpMethod\":1,\"IsAuto\":{auto.ToString().ToLower()}}}}}}}");

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
