/*
 * Tests the dynamic assets service and the customization command in a signed-in session whose
 * server base URL points at a local test server. Each test first stores canned JSON responses
 * under server paths. It then resolves the services from the session scope and checks both the
 * values served and the requests the server recorded. In the constructor, the server URL is set
 * before the app starts, and login runs on the started app. Pack builds one asset pack as JSON, an
 * id plus a data array of name, numeric type and data entries, and the tests wrap packs in a JSON
 * array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.DynamicAssets;
using BRITEVEX.DynamicAssets.API;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's dynamic assets in the signed-in program: packs fetched from the server stand-in by id, kept in cache, and
    /// each item served as the kind asked for; views customized with a pack's texts.
    /// </summary>
    [Collection("App")]
    public sealed class DynamicAssetsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own server with its
        /// own stored responses and recorded requests.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public DynamicAssetsTests()
        {
            // Set before TestApp.Start so the app started next is configured with this test's
            // server URL.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Constructors cannot await, so the login task is blocked on; the lifetime scope it
            // returns is the session that services are resolved from below.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Example: Pack("lobby", ("title", 1, "Hello")) gives
        /// {"id":"lobby","data":[{"name":"title","type":1,"data":"Hello"}]}; as these tests use
        /// them, type 1 is read as text, 2 as media and 3 as a JSON object.
        /// </summary>
        private string Pack(string id, params (string name, int type, string data)[] items) =>
            new JObject
            {
                ["id"] = id,
                ["data"] = new JArray(items.Select(i => new JObject { ["name"] = i.name, ["type"] = i.type, ["data"] = i.data }))
            }.ToString();

        [Fact]
        public async Task ServesAPacksItemsByKindFromOneServerCall()
        {
            // An absolute URL on the same server, so the media download below is answered with the
            // body stored under cdn/icon.png.
            var iconUrl = _server.BaseUrl.TrimEnd('/') + "/cdn/icon.png";
            _server.Store("cdn/icon.png", "PNG-BYTES");
            _server.Store("assets", "[" + Pack("lobby", ("title", 1, "Hello"), ("config", 3, "{\"level\":5}"), ("icon", 2, iconUrl)) + "]");
            var assets = _session.Resolve<IDynamicAssetsService>();

            // The first read fetches the pack, and the other reads in this test are served from
            // cache, which the single recorded request at the end proves.
            Assert.Equal("Hello", await assets.GetTextAssetWithCache("lobby", "title"));
            // The object item's JSON string is deserialized into a JObject, so its level field
            // reads back as 5.
            Assert.Equal(5, (int)(await assets.GetObjectAssetWithCache<JObject>("lobby", "config"))["level"]);
            Assert.Equal(iconUrl, await assets.GetMediaUrlAssetWithCache("lobby", "icon"));
            // The media asset is the downloaded body of the item's URL, read back as text to
            // compare it with what was stored.
            using (var reader = new StreamReader(await assets.GetMediaAssetWithCache("lobby", "icon")))
                Assert.Equal("PNG-BYTES", reader.ReadToEnd());
            Assert.Equal(DynamicAssetsType.Image, await assets.GetAssetType(new[] { "lobby" }, "icon"));
            // Names come back in the order the items appear in the pack.
            Assert.Equal(new[] { "title", "config", "icon" }, assets.GetAssetNames(new[] { "lobby" }));

            // All six reads share one call to the assets endpoint, and that call names the pack id
            // in its query.
            var request = Assert.Single(_server.RequestsTo("assets"));
            Assert.Contains("assetIds=lobby", request.Query);
        }

        [Fact]
        public async Task UpdatingTheCacheAsksTheServerAgainAndInvalidItemsAreLeftOut()
        {
            _server.Store("assets", "[" + Pack("lobby", ("title", 1, "Old")) + "]");
            var assets = _session.Resolve<IDynamicAssetsService>();
            Assert.Equal("Old", await assets.GetTextAssetWithCache("lobby", "title"));

            // An image whose address is not an image file, and an object that is not JSON, are dropped from the pack.
            _server.Store("assets", "[" + Pack("lobby", ("title", 1, "New"), ("icon", 2, "http://x/readme.txt"), ("config", 3, "oops")) + "]");
            // Refetches although lobby is already cached, so the newly stored response replaces
            // the cached pack.
            await assets.UpdateAssetsCache(new[] { "lobby" });

            Assert.Equal("New", await assets.GetTextAssetWithCache("lobby", "title"));
            Assert.Equal(new[] { "title" }, assets.GetAssetNames(new[] { "lobby" }));
            // One request from the first read and one from the update.
            Assert.Equal(2, _server.RequestsTo("assets").Count);
        }

        [Fact]
        public async Task AFailedCallServesNothingAndAnUnknownPackIsNotCached()
        {
            // Queues a 500 status for the assets path, so the fetch made by the first read fails.
            _server.Enqueue("assets", 500);
            var assets = _session.Resolve<IDynamicAssetsService>();

            // A failed fetch yields null for the item instead of throwing.
            Assert.Null(await assets.GetTextAssetWithCache("lobby", "title"));
            Assert.Equal(DynamicAssetsType.None, await assets.GetAssetType(new[] { "lobby" }, "title"));
            // A pack that was never fetched has no names and is reported as not cached.
            Assert.Empty(assets.GetAssetNames(new[] { "missing" }));
            Assert.False(assets.CheckIfCached(new[] { "missing" }));
        }

        [Fact]
        public async Task CustomizesAViewWithThePacksTextsWhenTheStrategyAcceptsWhatLoaded()
        {
            _server.Store("assets", "[" + Pack("promo", ("headline", 1, "Big win"), ("footer", 1, "Soon")) + "]");
            var command = _session.Resolve<IDynamicAssetsCustomizationCommand>();
            var view = new TextsView();

            // The strategy gets the asked count and the loaded count: only headline exists, so
            // asked == loaded is 2 == 1, which is false, and the view is left untouched.
            Assert.False(await command.CustomizeAsTexts("promo", new[] { "headline", "body" }, view, (asked, loaded) => asked == loaded, CancellationToken.None));
            Assert.Null(view.Texts);

            // With loaded > 0, that is 1 > 0, the command succeeds and the view receives only the
            // one asked text that loaded; footer was not asked for and is not passed on.
            Assert.True(await command.CustomizeAsTexts("promo", new[] { "headline", "body" }, view, (asked, loaded) => loaded > 0, CancellationToken.None));
            Assert.Equal("Big win", Assert.Single(view.Texts).Value);
        }

        /// <summary>
        /// A minimal view that records the texts handed to it and ignores graphic assets, since
        /// only texts are customized here.
        /// </summary>
        private sealed class TextsView : ICustomizableViewItem
        {
            public Dictionary<string, string> Texts;

            public void HandleCustomGraphicAssets(Dictionary<string, Stream> assets)
            {
            }

            public void HandleCustomTexts(Dictionary<string, string> texts) => Texts = texts;
        }

        /// <summary>
        /// The session is disposed before the app it was created from, and the server last.
        /// </summary>
        public void Dispose()
        {
            _session.Dispose();
            _app.Dispose();
            _server.Dispose();
        }
    }
}
