using System;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.Machines.Slots.Components;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The data-driven multi-engine machines of the machine tables (413, 432, 441, 450, 451: each a slot engine on the machine's
    /// package with multi-engine slot params of no rows or columns and no builders of its own, one path) loaded from the lobby
    /// and spun, then left back to the lobby, as MachinesMoreTests loads the feature-manager machines: machine 413.
    /// </summary>
    [Collection("App")]
    public sealed class MultiEngineMachinesTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "multi-engine-machines-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MultiEngineMachinesTests()
        {
            MachinesMoreTests.WriteFeatureManagerMachineContent(_root, 413);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        [Fact]
        public void Machine413IsLoadedFromTheLobbyAndSpun()
        {
            // Its package (in no file): the multi-engine feature-manager set's components (452's, as the machine tables compose
            // them) by their feature-matrix names (one of 452's own by the name of the one it stands for); its feature builder's
            // entry names the anticipation set the anticipation component asks for (no config: it anticipates nothing). The
            // postponed feature condition, which needs the ids of the features it waits on, is left out.
            var matrix = BRITEVEX.Machines.SlotEngine.SlotComponentsFeatureMatrix.CreateFeatureMatrix();
            var names = MachinesMoreTests.ComposedByTheMachineTables(_session, 452).Select(c => matrix.ContainsKey(c.Type.Name) ? c.Type.Name : c.BaseType?.Name)
                .Where(n => n != null && matrix.ContainsKey(n) && !matrix[n].Item2.IsAbstract &&
                            !new[] { "BetModeSwitcherComponent", "FeaturePostponedConditionComponent" }.Contains(n)).Distinct();
            var builder = typeof(BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponentBase);
            const string Builder = ",\"isMultiWinLines\":true,\"minigameEndedEventId\":\"MinigameEndedEvent\",\"DDFeature\":[{\"name\":\"anticipation\"," +
                "\"presenters\":[],\"config\":[],\"GameFieldGeometryModel\":[{\"GameFieldIndex\":0,\"ReelsAmount\":5}]}]";
            File.WriteAllText(Path.Combine(_root, "game413/config/conf.json"), "{\"Components\":[" + string.Join(",", names.Select(n => $"{{\"name\":\"{n}\"" +
                (builder.IsAssignableFrom(matrix[n].Item2) ? Builder : "") + "}")) + "]}");
            var machine = Machine15.Load(_app, _server, _session, id: 413);

            // Its one engine, of 5 reels by 3 rows (its game config's reels' heights), stops on the answer (given line by line)
            // and takes it into the response holder; the answer's win is credited.
            var answer = Enumerable.Range(0, 5).Select(reel => Enumerable.Range(0, 3).Select(line => 3 * reel + line + 1).ToList()).ToList();
            MachinesMoreTests.SpinOnce(_app, _server, _session,
                viewReels: "[" + string.Join(",", Enumerable.Range(0, 3).Select(line => "[" + string.Join(",", answer.Select(reel => reel[line])) + "]")) + "]");
            var engines = machine.Resolve<MultiEngineServiceComponentsHolder>();
            _app.Host.Run(() =>
            {
                Assert.Equal(answer, engines.ResponseHolder.SubViewReels[0]);
                Assert.Equal(answer, Enumerable.Range(0, 5).Select(reel => Enumerable.Range(0, 3)
                    .Select(line => engines.ReelEngineComponent.ReelEngines[0].GetStopedIconIndex(reel, line)).ToList()).ToList());
            });

            // Left back to the lobby: the slot is disposed and the machine's scope ends.
            var bus = _app.Resolve<IEventBusService>();
            var disposed = 0;
            var ended = 0;
            machine.CurrentScopeEnding += (s, e) => Interlocked.Exchange(ref ended, 1);
            using (bus.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", () => Interlocked.Exchange(ref disposed, 1)))
            {
                _app.Host.Run(() => bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby"));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref disposed) == 1 && Volatile.Read(ref ended) == 1, 30000);
            }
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
