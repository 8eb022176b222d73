using System;
using System.IO;
using System.Threading;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.EventBusExtensions.Params;
using DynamicConfig;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Cash slot 493 (126/Game493, the Grizzly King) loaded from the lobby as MachinesMoreTests loads 502, with its map's
    /// nodes (its button's sound and its next reward's icons) and the sound of the map opened on a completed progress; the
    /// Grizzly King map's wheel it is given at its start, and its answer to the map's "CheckResetedProgress".
    /// </summary>
    [Collection("App")]
    public sealed class Machine493Tests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "machine-493-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public Machine493Tests()
        {
            MachinesMoreTests.WriteFeatureManagerMachineContent(_root, 493);
            File.AppendAllText(Path.Combine(_root, "game493/slot/scene.object"), "\nmap_i_btn/sound:Monosyne.Scene.V3.SoundPlayerNode\nmap_icons:Monosyne.Scene.V3.ControlNode" +
                "\naverage/txt_average_bet:Monosyne.Scene.V3.MultilineBitmapTextNode");
            File.WriteAllText(Path.Combine(_root, "game493/slot/sounds.object"), "open_map_on_pregress_complete/sound:Monosyne.Scene.V3.SoundPlayerNode");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        [Fact]
        public void Machine493IsLoadedFromTheLobbyAndSpun()
        {
            Load493();
            MachinesMoreTests.SpinOnce(_app, _server, _session);
        }

        /// <summary>The map's path (at level 3 or the one given), with the wheel the server attached to it, if said.</summary>
        private static string Map(string miniGame = null, int path = 3) =>
            "{\"actions\":[],\"items\":[{\"id\":71,\"groupId\":0,\"type\":\"PATH\",\"status\":\"READY\",\"level\":" + path + ",\"maxLevel\":20}," +
            "{\"id\":72,\"groupId\":0,\"type\":\"REPEAT_WIN\",\"status\":\"BLOCKED\",\"level\":1,\"maxLevel\":5}]" +
            (miniGame == null ? "" : ",\"miniGame\":{\"id\":\"" + miniGame + "\",\"type\":\"GrizzlyKingWheel_1\",\"external\":true}") + "}";

        [Fact]
        public void TheMachineTellsTheMapItsProgressIsResetWhileTheMapsWheelIsUnplayed()
        {
            // The machine's first map read (at its start) gives the map's wheel, started and not yet played: asked as the map
            // asks it when shown with no step ("CheckResetedProgress"), 493's open-map component answers the progress reset.
            Load493(Map("mg-1"));
            var status = _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<BRITEVEX.GrizzlyKingMap.Contracts.ProgressStatusDto>(
                "BRITEVEX.ChipsProgressBar", "CheckResetedProgress", new BRITEVEX.GrizzlyKingMap.Contracts.ResetedProgressDto()).Task);
            Assert.True(status.Wait(30000));
            Assert.True(status.Result.ProgressStatus);
        }

        [Fact]
        public void TheMapsWheelIsPlayedByTheMachineAndTheMapReopensOnItsEnd()
        {
            // The wheel the map gives at the machine's start is started by 493 (its map component's bonus game feature), played
            // with the bonus game service's answers and collected; on its end the map is read again and (its popup left out
            // after the wheel) takes its path step.
            _server.Store("bonusgame/game/mg-1/0", "{\"gameOver\":true,\"info\":{},\"selectedItems\":[{\"itemId\":0}],\"combinations\":[{\"combinationId\":0," +
                "\"features\":[],\"rewards\":[{\"type\":\"COINS_MULTIPLIER\",\"value\":2}]}]}");
            var ended = 0;
            using (_app.Resolve<IEventBusService>().Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => Interlocked.Exchange(ref ended, 1)))
            {
                Load493(Map("mg-1"));
                _server.Store("machines/493", Map());
                _server.Store("machines/493/select", Map(path: 4));
                Tap("spin_btn_0");
                FeatureLogin.WaitUntil(() =>
                {
                    _app.Host.Run(() => Screen.BfSearch<WidgetNode>("collect_btn")?.Tap());
                    return Volatile.Read(ref ended) == 1;
                }, 30000);
            }
            FeatureLogin.WaitUntil(() => _server.RequestsTo("machines/493/select").Count == 1, 30000);
            Assert.Equal(2, _server.RequestsTo("machines/493").Count);
        }

        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        /// <summary>Taps the named button once it is shown and can be tapped.</summary>
        private void Tap(string id) => FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
        {
            var button = Screen.BfSearch<WidgetNode>(id);
            if (button == null || button.Disabled)
                return false;
            button.Tap();
            return true;
        }), 30000);

        /// <summary>Loads 493 from the lobby until it is ready for a spin (the Grizzly King map it reads at its start given, with
        /// the map's view context in place).</summary>
        private void Load493(string map = null)
        {
            var bus = _app.Resolve<IEventBusService>();
            if (map != null)
            {
                _server.Store("machines/493", map);
                _server.Store("state/values", "{\"grizzlyKingAverageBet\":2.5}");
                // The wheel's game (one sector, twice the seed), as the bonus game service gives it.
                _server.Store("bonusgame/game/mg-1", "{\"info\":{\"seed\":150},\"items\":[],\"combinations\":[{\"combinationId\":0,\"features\":[]," +
                    "\"rewards\":[{\"type\":\"COINS_MULTIPLIER\",\"value\":2}]}]}");
                _app.Host.Run(() => bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext));
            }
            _server.Store("lobby", "[{\"id\":493,\"name\":\"m493\",\"resourceId\":493,\"isV3\":true}]");
            _app.Host.Run(() => bus.PublishRequest<EventBus.Events.Data.UnitSerializable>("BRITEVEX.Machines", "UpdateMachinesByGroupId",
                new BRITEVEX.Games.Contracts.UpdateMachinesByTypeCommandParams { MachineType = "lobby", WithRetry = false }).Task).Wait(30000);
            // (Its start reads the map; a map that gives a wheel is told the machine as the map's game.)
            var given = 0;
            using (bus.Subscribe<int>("BRITEVEX.ProgressMap", "MiniGameProgressMap", _ => Interlocked.Exchange(ref given, 1)))
            {
                Machine15.Load(_app, _server, _session, game: _app.Resolve<BRITEVEX.Games.API.Games.IGamesProvider>().GamesRepository.GetById(493), id: 493);
                if (map != null && map.Contains("miniGame"))
                    FeatureLogin.WaitUntil(() => Volatile.Read(ref given) == 1, 30000);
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
