using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.MachinePlaylists.API.Model;
using BRITEVEX.MachinePlaylists.View;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions.Commands;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.UI.ModelView;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's machine playlists in the signed-in program: the lobby's list asks for them (its binding takes the playlist
    /// banners), the player's playlists come from the playlists service and each banner's texts and cover images from
    /// its dynamic assets, the banners are handed to the lobby, and a tap expands a banner or launches one of its games.
    /// </summary>
    [Collection("App")]
    public sealed class MachinePlaylistsTests : IDisposable
    {
        /// <summary>
        /// Filled by the SwitchGame handler and read by the test's wait and assertions; a
        /// concurrent queue lets both touch it without a lock.
        /// </summary>
        private readonly ConcurrentQueue<GameModel> _launches = new ConcurrentQueue<GameModel>();

        /// <summary>
        /// A GUID in "N" format makes the folder unique per test instance, so runs never share
        /// content; Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "playlists-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MachinePlaylistsTests()
        {
            // Both variables are set before TestApp.Start so the started program sees them, and
            // cleared in Dispose so the next test in the collection starts clean.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The machines activity's launch asks for the game (the lobby's machines host loads it).
            _app.Resolve<IEventBusService>().Subscribe<SwitchGameEvent>("BRITEVEX.Shared:Games", "SwitchGame", e => _launches.Enqueue(e.Game));
            // Constructors cannot await, so the sign-in is blocked on; the returned session scope
            // resolves the session's services.
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.MachinePlaylists).GetAwaiter().GetResult();
        }

        [Fact]
        public void ThePlaylistsBannersReachTheLobbyAndATapExpandsOneOrLaunchesItsGame()
        {
            // Machines 40 and 41 are the ids the playlists answer refers to.
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(new[]
            {
                new MachineModel(new MachineDto { id = 40, name = "Machine 40" }),
                new MachineModel(new MachineDto { id = 41, name = "Machine 41" })
            }, MachineType.Lobby);
            // "hot" lists both machines with the asset "hot-cover" and client info expanded;
            // "broken" names "no-cover", which the assets answer lacks, and the test expects only
            // "hot" to become a banner.
            _server.Store("machine-playlists/users", "{\"guid\":\"pl-guid\",\"lists\":[" +
                "{\"id\":\"hot\",\"machines\":[40,41],\"cover\":{\"type\":\"IMAGE\",\"assetId\":\"hot-cover\"},\"clientInfo\":{\"expanded\":true,\"displayNumbers\":true}}," +
                "{\"id\":\"broken\",\"machines\":[41],\"cover\":{\"type\":\"IMAGE\",\"assetId\":\"no-cover\"},\"clientInfo\":{\"expanded\":false}}]}");
            // Any trailing slash is trimmed so appending "/cdn/" yields a single slash.
            var images = _server.BaseUrl.TrimEnd('/') + "/cdn/";
            _server.Store("cdn/bg.png", "PNG-BG");
            _server.Store("cdn/content.png", "PNG-CONTENT");
            // Only "hot-cover" is answered, with its name, description, text colour and the two
            // cover image addresses.
            _server.Store("assets", new JArray(new JObject
            {
                ["id"] = "hot-cover",
                ["data"] = new JArray(
                    Text("playlist_name", "Hot now"), Text("playlist_description", "Two hot games"), Text("playlist_text_color", "#FF8800"),
                    Text("cover_background", images + "bg.png"), Text("cover_content", images + "content.png"))
            }).ToString());
            var bus = _session.Resolve<IEventBusService>();
            // Set by the AddMachinePlaylists handler; null until the banners are handed to the
            // lobby.
            List<MachinePlaylistViewModel> banners = null;
            var sticks = new List<int>();
            // The subscriptions end with the block, so events after the launch are not recorded.
            using (bus.Subscribe<List<MachinePlaylistViewModel>>("BRITEVEX.MachinePlaylists", "AddMachinePlaylists", b => banners = b))
            using (bus.Subscribe<int>("BRITEVEX.MachinePlaylists", "StickMachinePlaylist", sticks.Add))
            {
                var lobbyList = new GameIconBinding(_app.Resolve<UIFactory>());
                _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.MachinePlaylists", "InitMachinePlaylists", lobbyList));
                // The playlists and assets are fetched asynchronously, so the test polls until the
                // banners arrive.
                FeatureLogin.WaitUntil(() => banners != null);

                var banner = Assert.Single(banners);
                // MachinesCount 2 comes from the list [40,41]; Expanded true comes from
                // clientInfo.
                Assert.Equal(("hot", "Hot now", "Two hot games", 2, true), (banner.PlaylistId, banner.PlaylistName, banner.PlaylistDescription, banner.MachinesCount, banner.Expanded));
                // The lobby's list shows the banner with its view, bound by the command.
                Assert.IsType<MachinePlaylistView>(_app.Host.Run(() => lobbyList.GetView(banner, 0)));

                _app.Host.Run(() => banner.OnPlaylistCollapse());
                // Icon index 1 is the second machine of "hot", machine 41.
                _app.Host.Run(() => banner.PlaylistIcons[1].ViewContainer.FindById<ButtonNode>("btn_icon").Tap());
                FeatureLogin.WaitUntil(() => _launches.Count == 1);
            }

            // Exactly one StickMachinePlaylist was published across the collapse and tap, carrying
            // 0, the only banner's index.
            Assert.Equal(new[] { 0 }, sticks);
            _launches.TryPeek(out var launch);
            Assert.Equal((41, GameLaunchSource.MachinePlaylist, true), (launch.GameId, launch.LaunchSource.Source, launch.IsPartOfMachinePlaylist));
            // The playlists are fetched once; collapsing and tapping do not fetch them again.
            Assert.Single(_server.RequestsTo("machine-playlists/users"));
        }

        /// <summary>
        /// Builds one entry of an asset's data: its name, type 1 and its text.
        /// </summary>
        private static JObject Text(string name, string text) => new JObject { ["name"] = name, ["type"] = 1, ["data"] = text };

        /// <summary>
        /// The session is disposed on the app's host before the app itself, then the server, the
        /// variables and the folder.
        /// </summary>
        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // A folder that cannot be deleted is left in place rather than failing the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
