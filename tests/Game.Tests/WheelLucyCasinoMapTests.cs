/*
 * Runs the casino map wheel bonus game in a signed-in app. The constructor writes a minimal scene
 * file under a temporary content root, points the app at that root and at the local server through
 * environment variables, signs in, and records the type of each BonusGameEnded event. The test
 * stores the game list, the board and the spin reply, publishes StartBonusGame on the bus, reads
 * the segment texts, taps the spin button until the spin request arrives, and expects exactly one
 * end event. Dispose tears down in reverse order of setup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.WheelLucyCasinoMap.BonusGameContainer;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's Lucy casino map wheel in the signed-in program: started by its type through the bonus game host, as the
    /// map starts it, its six segments show the steps each moves on the map, and one spin, answered by the bonus game
    /// service, ends the game.
    /// </summary>
    [Collection("App")]
    public sealed class WheelLucyCasinoMapTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format gives each instance its own folder, so runs never share scene
        /// files.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "lucymapwheel-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        /// <summary>
        /// Filled by the bus handler and read by the test's polling.
        /// </summary>
        private readonly List<string> _ended = new List<string>();
        private readonly IDisposable _subscription;

        public WheelLucyCasinoMapTests()
        {
            // The wheel's scene: its spin button below the root and each segment's steps text.
            var scene = Path.Combine(_root, LucyCasinoMapWheelConstants.MiniGameResourcePath);
            // The resource path can include folders, and File.WriteAllText does not create them.
            Directory.CreateDirectory(Path.GetDirectoryName(scene));
            // One "path:type" line per node: the ButtonNode item_0 and six text nodes, segment_0
            // to segment_5, one for each of the six sectors the test stores.
            File.WriteAllText(scene, "root/item_0:ButtonNode\n" + string.Join("\n",
                Enumerable.Range(0, 6).Select(i => $"root/segment_{i}/txt_collect:Monosyne.Scene.V3.BitmapTextNode")));
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Dynamic config given at start. The 10 second download timeout stays below the test's
            // 10 and 30 second waits.
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            // A constructor cannot await, so the sign-in task is waited on synchronously.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            // Kept so that Dispose can unsubscribe before the session goes away.
            _subscription = _session.Resolve<IEventBusService>().Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => _ended.Add(d.Type));
        }

        [Fact]
        public void TheWheelShowsEachSegmentsStepsAndOneSpinEndsIt()
        {
            // Segment i moves i + 1 steps; the last one is the last level's skip, which shows 0.
            string Sectors() => string.Join(",", Enumerable.Range(0, 6).Select(i => $"{{\"combinationId\":{i},\"features\":[],\"rewards\":[{{\"type\":\"MAP\"," +
                $"\"info\":{{\"extras\":{{\"iconsCount\":{i + 1},\"isLastLevel\":{(i == 5 ? "true" : "false")},\"skipStep\":{(i == 5 ? "true" : "false")}}}}}}}]}}"));
            // The single stored game, g-1, of the type that StartBonusGame names.
            _server.Store("bonusgame/games/LucyCasinoWheel", "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"LucyCasinoWheel\",\"info\":{}}]}");
            _server.Store("bonusgame/game/g-1", "{\"info\":{},\"items\":[],\"combinations\":[" + Sectors() + "]}");
            // Reply to the first spin (step 0). gameOver true is what ends the game after one
            // spin.
            _server.Store("bonusgame/game/g-1/0", "{\"gameOver\":true,\"info\":{},\"selectedItems\":[{\"itemId\":0,\"info\":{\"feature\":3}}],\"combinations\":[" + Sectors() + "]}");
            // Published on the app host, as the map would publish it. The empty string, 507 and
            // Mfe are passed through unchanged.
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.BonusGame", "StartBonusGame",
                new BonusGameData(string.Empty, 507, "LucyCasinoWheel", BonusLaunchModes.Mfe)));

            // Sector 5 has iconsCount 6 but skipStep true, so it shows "0". Sector 2 has
            // iconsCount 3, so it shows "3".
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("segment_5")) == "0", 10000);
            Assert.Equal("3", _app.Host.Run(() => TextOf("segment_2")));

            FeatureLogin.WaitUntil(() =>
            {
                // The tap is repeated on each poll because the button may not exist or respond
                // yet. The ?. skips the tap while the button is missing.
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("item_0")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/0").Count > 0;
            }, 10000);
            // The end event waits on the spin animation, hence the longer 30 second wait.
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 30000);
            Assert.Equal("LucyCasinoWheel", _ended.Single());
        }

        /// <summary>
        /// Breadth-first search finds the segment, then its txt_collect node. The text comes from
        /// that node if it is a BitmapTextNode, otherwise from its first BitmapTextNode descendant.
        /// A missing node yields null, which keeps WaitUntil polling.
        /// </summary>
        private string TextOf(string segment) =>
            Lobby().BfSearch<ContainerNode>(segment)?.BfSearch<AbstractNode>("txt_collect") is AbstractNode node
                ? (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text
                : null;

        /// <summary>
        /// The app's current root view, read again on each call.
        /// </summary>
        private ContainerNode Lobby() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        public void Dispose()
        {
            _subscription.Dispose();
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException on deleting the folder is ignored so that teardown still completes.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
