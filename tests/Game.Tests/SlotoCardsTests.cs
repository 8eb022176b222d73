/*
 * Exercises the legacy card album in a started app. Tests store JSON under "collectibles/" and
 * "minigame/" paths on the in-process server, then call the feature through the command proxy, its
 * resolved services or a bus publish. They check results and the requests the server recorded. The
 * constructor points the app at a temp folder and the server, sets both service paths, and logs in
 * with the SlotoCards segment and the SlotoCardsV2 feature. Dispose disposes the session on the
 * host, then the app and server, and clears the settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCards.MainGallery.Model;
using BRITEVEX.SlotoCards.MainGallery.Service;
using BRITEVEX.SlotoCards.Service;
using BRITEVEX.SlotoCards.WallTrade.Provider;
using BRITEVEX.Wall.API.WallTrade;
using DynamicConfig;
using EventBus;
using BRITEVEX.Contracts.Session;
using Server;
using Xunit;

#pragma warning disable 618

namespace Game.Tests
{
    /// <summary>
    /// 123's legacy card album (SlotoCards) in the started program, its data on the collectibles server stand-in: the
    /// archive question SlotoCardsV2's album asks of it ("BRITEVEX.SlotoCards"/"HasArchivedAlbums"), its album collection
    /// and tradables, the wild mini-game the mini-game service starts, and its cards named on the clan wall.
    /// </summary>
    [Collection("App")]
    public sealed class SlotoCardsTests : IDisposable
    {
        /// <summary>
        /// The GUID makes the folder unique to each test instance; Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "slotocards-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SlotoCardsTests()
        {
            // Both settings are set before TestApp.Start so the app starts against them.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            var config = _app.Resolve<DynamicConfigStore>();
            // These prefixes match the "collectibles/" and "minigame/" keys the tests store
            // replies under.
            config.Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            config.Set("stage_data:minigame_service_path", _server.BaseUrl + "minigame/");
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.SlotoCards },
                GameFeatureString.SlotoCardsV2).GetAwaiter().GetResult();
        }

        [Fact]
        public async Task The_album_asks_the_legacy_album_whether_the_player_has_archived_albums()
        {
            _server.Store("collectibles/archive", "{\"albums\":[3,4]}");
            var proxy = _session.Resolve<GenericCommandProxy>();

            // The default value passed is false. The archive lists albums 3 and 4, and the answer
            // is expected to be true.
            var has = await _app.Host.Run(() => proxy.Execute<bool, bool>("BRITEVEX.SlotoCards", "HasArchivedAlbums", false));

            Assert.True(has);
            Assert.Single(_server.RequestsTo("collectibles/archive"));
        }

        [Fact]
        public async Task The_legacy_album_collection_is_read_once_from_the_server_until_asked_afresh_and_its_tradables_too()
        {
            // Three albums, indexed 0 to 2: 3 is closed, 4 is open (written in lower case) with
            // two restarts, and 5 is upcoming.
            _server.Store("collectibles/collection", "{\"id\":1,\"albums\":[" +
                "{\"id\":3,\"state\":\"CLOSED\",\"millisecondsToClose\":0,\"restartCount\":0}," +
                "{\"id\":4,\"state\":\"opened\",\"millisecondsToClose\":86400000,\"restartCount\":2}," +
                "{\"id\":5,\"state\":\"UPCOMING\",\"millisecondsToClose\":0,\"restartCount\":0}]}");
            _server.Store("collectibles/tradables", "{\"albumsWithTradables\":[4]}");
            var gallery = _session.Resolve<IGalleryService>();

            var cached = await _app.Host.Run(() => gallery.GetAlbumCollectionWithCacheSafe());
            // The second call is served from the cache, so only one collection request reaches the
            // server.
            var again = await _app.Host.Run(() => gallery.GetAlbumCollectionWithCacheSafe());

            Assert.Single(_server.RequestsTo("collectibles/collection"));
            Assert.Equal(new[] { 3, 4, 5 }, again.Albums.Select(album => album.AlbumId));
            // Index 1 is album 4, the open one; index 2 is album 5, the upcoming one.
            Assert.Equal(1, cached.LastOpenedAlbumIndex());
            Assert.Equal(2, cached.FirstComingSoonAlbumIndex());
            Assert.Equal(2, cached.Albums[1].RestartCount);
            // GetAlbumCollection reads afresh, which raises the request count from 1 to 2.
            await _app.Host.Run(() => gallery.GetAlbumCollection());
            Assert.Equal(2, _server.RequestsTo("collectibles/collection").Count);

            var tradables = await _app.Host.Run(() => _session.Resolve<ISlotoCardsTradablesService>().GetTradablesInfo());
            Assert.Equal(new[] { 4 }, tradables.AlbumsWithTradables);
        }

        [Fact]
        public void A_wild_mini_game_the_mini_game_service_starts_is_played_through_the_album_wild_card()
        {
            // Lists two wild-card games but stores details only for g-1.
            _server.Store("minigame/client/game/wild-card", "{\"Games\":[{\"GameId\":\"g-0\"},{\"GameId\":\"g-1\"}]}");
            _server.Store("minigame/client/game/wild-card/g-1", "{\"GameId\":\"g-1\",\"Wedges\":[]}");
            var bus = _session.Resolve<IEventBusService>();

            _app.Host.Run(() => bus.Publish("BRITEVEX.MiniGameService", "StartMiniGame", "g-1"));

            FeatureLogin.WaitUntil(() => _server.RequestsTo("minigame/client/game/wild-card/g-1").Count > 0);
            // Only the started game's details are read, not every game in the list.
            Assert.Empty(_server.RequestsTo("minigame/client/game/wild-card/g-0"));
        }

        [Fact]
        public async Task The_clan_wall_names_a_legacy_album_card_from_the_album_on_the_server()
        {
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[" +
                "{\"id\":70,\"name\":\"First\",\"cards\":[{\"id\":700,\"setId\":70,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\"}," +
                "{\"id\":701,\"setId\":70,\"name\":\"b\",\"rareness\":2,\"type\":\"GOLD\"}]}]}");
            // Picks this album's provider out of all registered wall providers by its concrete
            // type.
            var provider = _session.Resolve<IEnumerable<IWallTradeStatusInfoProvider>>().OfType<SlotoCardsWallTradeStatusInfoProvider>().Single();

            Assert.Equal("b", await _app.Host.Run(() => provider.GetItemName(701, 7)));
            // A card id missing from the album config gives an empty name, not an error.
            Assert.Equal(string.Empty, await _app.Host.Run(() => provider.GetItemName(999, 7)));
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // A folder that cannot be deleted is ignored, so cleanup never fails the test.
            try
            {
                Directory.Delete(_root, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
