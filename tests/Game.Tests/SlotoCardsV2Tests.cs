using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.SlotoCardsV2.API.AlbumInfo;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.API.Model;
using BRITEVEX.SlotoCardsV2.API.Tradable;
using DynamicConfig;
using EventBus;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 123's card album (SlotoCardsV2) in the started program, its albums on the collectibles server stand-in: the
    /// gallery opened on "BRITEVEX.SlotoCardsV2"/"OpenGallery" shows the current album with its sets and cards from the
    /// server and tells it opened ("GalleryOpened").
    /// </summary>
    [Collection("App")]
    public sealed class SlotoCardsV2Tests : IDisposable
    {
        private const string Topic = "BRITEVEX.SlotoCardsV2";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "slotocardsv2-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SlotoCardsV2Tests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.SlotoCardsV2", "BRITEVEX.CommonViews", "SF.Common", "Core.Utils");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.SlotoCardsV2).GetAwaiter().GetResult();
        }

        [Fact]
        public void The_gallery_opened_from_the_lobby_shows_the_current_album_with_its_sets_and_cards_from_the_server()
        {
            _server.Store("collectibles/collection", "{\"id\":1,\"albums\":[{\"id\":7,\"state\":\"ACTIVE\",\"millisecondsToClose\":86400000}]}");
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[" +
                "{\"id\":70,\"name\":\"First\",\"cards\":[{\"id\":700,\"setId\":70,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\"},{\"id\":701,\"setId\":70,\"name\":\"b\",\"rareness\":2,\"type\":\"GOLD\"}]}," +
                "{\"id\":71,\"name\":\"Second\",\"cards\":[{\"id\":710,\"setId\":71,\"name\":\"c\",\"rareness\":1,\"type\":\"SIMPLE\"}]}]}");
            _server.Store("collectibles/album/7/state", "{\"Id\":7,\"Sets\":[{\"Id\":70,\"Cards\":[{\"Id\":700,\"Count\":2}]},{\"Id\":71,\"Cards\":[]}]}");
            _server.Store("collectibles/album/7/benefits", "{\"id\":7,\"reward\":5000000,\"bundleRewards\":[]," +
                "\"sets\":[{\"id\":70,\"reward\":100000,\"bundleRewards\":[]},{\"id\":71,\"reward\":200000,\"bundleRewards\":[]}]}");
            _server.Store("assets", "[]");
            var opened = new ConcurrentQueue<IDictionary<string, object>>();
            var bus = _session.Resolve<IEventBusService>();
            using (bus.Subscribe<IDictionary<string, object>>(Topic, "GalleryOpened", opened.Enqueue))
            {
                var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
                _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenGallery",
                    new GalleryContext(viewContext, 7, -1, GalleryOpenSource.Lobby)));

                FeatureLogin.WaitUntil(() => !opened.IsEmpty, 30000);
            }

            Assert.NotEmpty(_server.RequestsTo("collectibles/album/7/state"));
            var viewContext2 = _app.Resolve<IObservableViewContext>().ViewContext;
            var album = _app.Host.Run(() => FeatureLogin.Find<AlbumView>(viewContext2.View));
            Assert.NotNull(album);
        }

        [Fact]
        public void The_album_queries_tell_the_open_album_its_round_the_next_album_and_when_it_closes()
        {
            StoreAlbum();
            var proxy = _session.Resolve<GenericCommandProxy>();

            var statuses = (CurrentAlbumInfo)_app.Host.Run(() => proxy.Execute(Topic, "GetAlbumsStatuses", new GetAlbumInfoContext(false)))
                .GetAwaiter().GetResult();
            var expire = (GetExpireResult)_app.Host.Run(() => proxy.Execute(Topic, "GetExpireTime", Monosyne.Unit.Nothing)).GetAwaiter().GetResult();

            Assert.Equal((7, 2, 8), (statuses.CurrentAlbumId, statuses.CurrentIteration, statuses.PendingAlbumId));
            Assert.InRange(expire.Result, DateTime.UtcNow.AddHours(23), DateTime.UtcNow.AddHours(25));
        }

        [Fact]
        public void A_new_album_round_reloads_the_current_album_and_tells_its_ids()
        {
            StoreAlbum();
            var proxy = _session.Resolve<GenericCommandProxy>();
            _app.Host.Run(() => proxy.Execute(Topic, "GetAlbumsStatuses", new GetAlbumInfoContext(false))).GetAwaiter().GetResult();
            var started = new ConcurrentQueue<CurrentAlbumInfo>();

            using (_session.Resolve<IEventBusService>().Subscribe<CurrentAlbumInfo>(Topic, "NewIterationStarted", started.Enqueue))
            {
                _app.Host.Run(() => proxy.Execute(Topic, "StartNewIteration", Monosyne.Unit.Nothing)).GetAwaiter().GetResult();
                FeatureLogin.WaitUntil(() => !started.IsEmpty, 30000);
            }

            Assert.Equal((7, 2, 8), (started.Single().CurrentAlbumId, started.Single().CurrentIteration, started.Single().PendingAlbumId));
        }

        [Fact]
        public void Cards_can_be_gifted_until_todays_card_gift_limit_is_reached_and_the_tradable_duplicates_are_listed()
        {
            StoreAlbum(0);
            _server.Store("collectibles/tradables", "{\"albumsWithTradables\":[7]}");
            _server.Store("coupons/userStats", "{\"millisToReset\":3600000,\"dailyStats\":[{\"groupId\":3,\"sendLimit\":2,\"collectLimit\":10," +
                "\"types\":[{\"typeId\":3,\"sent\":2,\"collected\":0,\"receivers\":[\"f1\",\"f2\"]}]}]}");
            var proxy = _session.Resolve<GenericCommandProxy>();

            var limitReached = _app.Host.Run(() => proxy.Execute(Topic, "CheckGiftCardLimit", (object)null)).GetAwaiter().GetResult();
            var tradables = (TradableAlbumInfo[])_app.Host.Run(() => proxy.Execute(Topic, "GetTradableInfo", true)).GetAwaiter().GetResult();

            Assert.True((bool)limitReached);
            var album = Assert.Single(tradables);
            Assert.Equal((7, "Seven"), (album.Id, album.Name));
            var card = Assert.Single(album.Cards);
            Assert.Equal((700, 2), (card.Id, card.Count));
        }

        private void StoreAlbum(int restartCount = 2)
        {
            _server.Store("collectibles/collection", "{\"id\":1,\"albums\":[{\"id\":7,\"state\":\"OPENED\",\"millisecondsToClose\":86400000,\"restartCount\":" + restartCount + "}," +
                "{\"id\":8,\"state\":\"UPCOMING\",\"millisecondsToClose\":172800000}]}");
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[" +
                "{\"id\":70,\"name\":\"First\",\"cards\":[{\"id\":700,\"setId\":70,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\",\"isTradable\":true},{\"id\":701,\"setId\":70,\"name\":\"b\",\"rareness\":2,\"type\":\"GOLD\",\"isTradable\":true}]}]}");
            _server.Store("collectibles/album/7/state", "{\"Id\":7,\"Sets\":[{\"Id\":70,\"Cards\":[{\"Id\":700,\"Count\":2},{\"Id\":701,\"Count\":1}]}]}");
            _server.Store("collectibles/album/7/benefits", "{\"id\":7,\"reward\":5000000,\"bundleRewards\":[],\"sets\":[{\"id\":70,\"reward\":100000,\"bundleRewards\":[]}]}");
            _server.Store("assets", "[]");
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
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
