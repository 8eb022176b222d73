using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ArtEngine.Base.ArtEngine.Loader;
using Autofac;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Composition;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The data-driven slot variants of the slot engine's feature matrix: a machine whose package names the variant's
    /// components in place of the plain default set's (machine 15's, as MachinesMoreTests builds machine 3) is loaded from
    /// the lobby and spun: the FreeFall (cascading) slot and the NoWinLines slot.
    /// </summary>
    [Collection("App")]
    public sealed class SlotVariantsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "slot-variants-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SlotVariantsTests()
        {
            // Machine 3's content: machine 15's, with the free spins' sound and the NoWinLines slot's two info buttons and their
            // tooltips' progress bars.
            Machine15.WriteContent(_root, 3, "\nreels_free_spin\ntooltips/leftLabel:ButtonNode\ntooltips/leftTooltip:ProgressBarNode\ntooltips/rightLabel:ButtonNode\ntooltips/rightTooltip:ProgressBarNode");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        /// <summary>Writes machine 3's package: machine 15's components by their feature-matrix names, each of the variant's
        /// in place of the default one it names, and the variant's own added (the icon model's settings given); then loads it
        /// from the lobby (its scope given).</summary>
        private ILifetimeScope LoadVariant(Dictionary<string, string> replaced, string[] added, Dictionary<string, object> iconModel = null)
        {
            var matrix = SlotComponentsFeatureMatrix.CreateFeatureMatrix();
            var names = MachinesMoreTests.ComposedByTheMachineTables(_session, 15)
                .Select(c => c.Type.Name).Where(n => matrix.ContainsKey(n) && n != "BetModeSwitcherComponent").ToList();
            Assert.All(replaced.Keys, n => Assert.Contains(n, names));
            names = names.Select(n => replaced.TryGetValue(n, out var v) ? v : n).Concat(added).ToList();
            Assert.All(names, n => Assert.True(matrix.ContainsKey(n), n));
            File.WriteAllText(Path.Combine(_root, "game3/config/conf.json"),
                Newtonsoft.Json.JsonConvert.SerializeObject(new { Components = names.Select(n =>
                    new Dictionary<string, object>((n == "IconModelComponent" ? iconModel : null) ?? new Dictionary<string, object>()) { ["name"] = n }) }));
            return Machine15.Load(_app, _server, _session, id: 3);
        }

        /// <summary>A spin's answer: its win and win lines, the balance after it; its icons as the server writes them, a row a list (the
        /// game's providers flip them into reels).</summary>
        private static string Answer(int win, string winLines, int balance) =>
            "{\"spinResult\":{\"viewReels\":[[5,6,7,8,9],[1,1,1,1,1],[5,6,7,8,9]],\"totalBet\":100,\"winAmount\":" + win + ",\"linesCount\":20," +
            "\"winLines\":[" + winLines + "],\"features\":[],\"featureStates\":[]},\"features\":{\"jackpot\":{}}," +
            "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":" + balance + "}}";

        /// <summary>Sends "DoSpin" and waits for the slot's "SpinStopped" and the balance given.</summary>
        private void Spin(int balance)
        {
            var bus = _app.Resolve<IEventBusService>();
            var stopped = 0;
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStopped", () => Interlocked.Exchange(ref stopped, 1)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref stopped) == 1, 30000);
            }
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance) == balance, 30000);
        }

        private double Balance() => _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance);

        [Fact]
        public void AFreeFallSlotIsSpunItsReelsFallOnTheAnswerAndItsWinCredited()
        {
            var machine = LoadVariant(new Dictionary<string, string>
            {
                ["ReelEngineComponent"] = "FreeFallReelEngineComponent",
                ["EmotionsGameComponent"] = "FreeFallEmotionsComponent",
                ["BalanceComponent"] = "Slots.FreeFallSlot.Components.BalanceComponent",
                ["GameStateMachineComponent"] = "Slots.FreeFallSlot.Components.GameStateMachineWithRecoveryComponent",
                ["ActionPlanBuilderComponent"] = "SimpleFreeFallActionPlanBuilderComponent",
                ["RegularSpinAnimationComponent"] = "Slots.FreeFallSlot.Components.Animations.RegularSpinAnimationComponent",
                ["FreespinAnimationComponent"] = "Slots.FreeFallSlot.Components.Animations.FreespinAnimationComponent",
                ["MegaWinPopupComponent"] = "FreeFallMegaWinPopupComponent",
            }, new[] { "Slots.FreeFallSlot.Components.RespinRecoveryComponent" }, new Dictionary<string, object> { ["FreeFallIconModel"] = true });
            var balance = (int)Balance();
            // The spin wins 250 on a line: its icons explode and the slot asks for the fall (a respin), whose icons fall in and
            // win 50 more on a line, then for a last fall that wins nothing. Each fall's win is credited as it starts.
            _server.Enqueue("slots/spin", 200, Answer(250, "{\"lineId\":1,\"winAmount\":250,\"icons\":[5,6,7,8,9]}", balance + 150));
            _server.Enqueue("slots/spin", 200, Answer(50, "{\"lineId\":1,\"winAmount\":50,\"icons\":[5,6,7,8,9]}", balance + 200));
            _server.Enqueue("slots/spin", 200, Answer(0, "", balance + 200));
            Spin(balance + 200);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("slots/spin").Count == 3, 30000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.Delta) == 0, 30000);
            _app.Host.Run(() =>
            {
                var engine = machine.Resolve<BRITEVEX.Machines.Slots.Components.ReelEngineComponent>().GameEnvironment.ReelEngine;
                Assert.Equal("FreeFallReelsEngine", engine.GetType().Name);
                Assert.All(Enumerable.Range(0, 5), reel =>
                    Assert.Equal(new[] { 5 + reel, 1, 5 + reel }, Enumerable.Range(0, 3).Select(line => engine.GetStopedIconIndex(reel, line))));
            });
        }

        [Fact]
        public void ANoWinLinesSlotIsSpunAndItsWinCredited()
        {
            // The machine's icon colours (its art's colour sheet), which its line model draws instead of win lines.
            File.WriteAllText(Path.Combine(_root, "game3/config/colorSheet.json"), "{\"Lines\":[{\"Points\":[{\"Point\":{\"X\":0,\"Y\":0}}]}]}");
            var machine = LoadVariant(new Dictionary<string, string>
            {
                ["LineModelComponent"] = "NoWinLinesLineModelComponent",
                ["RegularSpinAnimationComponent"] = "BRITEVEX.Machines.Slots.Components.Actions.NoWinLines.Animations.RegularSpinAnimationWildsComponent",
                ["FreespinAnimationComponent"] = "BRITEVEX.Machines.Slots.Components.Actions.NoWinLines.Animations.FreespinAnimationWildsComponent",
            }, new[] { "NoWinLinesTooltipComponent" });
            var balance = (int)Balance();
            _server.Enqueue("slots/spin", 200, Answer(250, "{\"lineId\":0,\"winAmount\":250,\"icons\":[1,1,1,1,1]}", balance + 150));
            Spin(balance + 150);
            // Its win is shown by the icons' colours, with no line drawn.
            _app.Host.Run(() => Assert.Equal(0, Assert.IsType<BRITEVEX.Machines.Slots.NoWinLinesSlot.NoWinLinesLineModel>(
                machine.Resolve<BRITEVEX.Machines.Slots.NoWinLinesSlot.Components.NoWinLinesLineModelComponent>().GameEnvironment.LineModel).LineCount));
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
