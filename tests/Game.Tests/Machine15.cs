using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using Autofac.Core.Lifetime;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Games.API.Model;
using EventBus;
using EventBus.Extensions;
using Server;

namespace Game.Tests
{
    /// <summary>
    /// Machine 15 (the plain default set; another machine by its id) for the machine tests: the program's shipped bundle of it (its reels, game and
    /// lines configs and blank scenes) under a test's content root, and its load from the lobby's "BRITEVEX.Shared:Games"/"SwitchGame" to "MachineReadyForSpin",
    /// its start-game answer (total bets 100, 200, 500; bet 100) queued on the game server stand-in.
    /// </summary>
    internal static class Machine15
    {
        public static void WriteContent(string root, int id = 15, string slotNodes = "")
        {
            // The program's shipped bundle of machine 15 (Game/Content, copied beside the program), under the id given.
            var shipped = Path.Combine(AppContext.BaseDirectory, "Content");
            foreach (var file in Directory.GetFiles(Path.Combine(shipped, "game15"), "*", SearchOption.AllDirectories).Append(Path.Combine(shipped, "Game/Common/placeholder.txt")))
            {
                var copy = Path.Combine(root, Path.GetRelativePath(shipped, file).Replace("15", id.ToString()));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy, true);
            }
            // A line names a child the slot's components walk to.
            File.AppendAllText(Path.Combine(root, $"game{id}/slot/scene.object"), slotNodes);
        }

        /// <summary>Loads machine 15 (or the one of the id or the lobby's game given) from the lobby (or as the launch given sends it) until it is ready for a spin (the answer's balance,
        /// more configs, last spin result fields and more fields of its own given); gives the machine's own scope.</summary>
        public static ILifetimeScope Load(TestApp app, GameServerStandIn server, ILifetimeScope session, int balance = 1000, GameModel game = null, int id = 15,
            Action<GameModel> launch = null, string configs = "", string lastSpin = "", string startGame = "")
        {
            server.Enqueue("slots/startGame", 200, "{\"linesCount\":20,\"serviceInfo\":{\"guid\":\"g-1\"},\"bonusGameCompleted\":true," + startGame +
                "\"lastSpinResult\":{\"viewReels\":[[1,2,3],[4,5,6],[7,8,9],[1,2,3],[4,5,6]],\"features\":[],\"featureStates\":[],\"winLines\":[]" + lastSpin + "}," +
                "\"reelsToSpin\":[[1,2,3,4],[1,2,3,4],[1,2,3,4],[1,2,3,4],[1,2,3,4]],\"freeSpinsReelsToSpin\":[]," +
                "\"configs\":[{\"id\":1,\"featureId\":1,\"featureType\":\"AVAILABLE_TOTAL_BETS\"," +
                "\"values\":{\"totalBets\":[{\"availableTotalBets\":[100,200,500],\"higherMaxBet\":false}]}}" + configs + "]," +
                "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":" + balance + "}}");
            var scopes = new List<ILifetimeScope>();
            EventHandler<LifetimeScopeBeginningEventArgs> begun = (sender, e) => { lock (scopes) scopes.Add(e.LifetimeScope); };
            session.ChildLifetimeScopeBeginning += begun;
            var ready = 0;
            var bus = app.Resolve<IEventBusService>();
            // Heard as the program's machine metrics hear it.
            using (bus.SubscribeDeserializableData<EventStreamBridge.Contracts.SlotGameInfoDto>("BRITEVEX.Machine.SSFF", "MachineReadyForSpin", d => Interlocked.Exchange(ref ready, d.gameId)))
            {
                game = game ?? new GameModel(new MachineModel(new MachineDto { id = id, name = "m" + id, resourceId = id, isV3 = true }), "regular");
                app.Host.Run(() => (launch ?? (g => bus.Publish("BRITEVEX.Shared:Games", "SwitchGame", new SwitchGameEvent(g, 0))))(game));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref ready) == id, 30000);
            }
            session.ChildLifetimeScopeBeginning -= begun;
            lock (scopes) return scopes.Single(s => Equals(s.Tag, id));
        }
    }
}
