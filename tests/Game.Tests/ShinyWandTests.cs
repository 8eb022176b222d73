/*
 * Drives the started app end to end against the test's server and a temporary content root.
 * Environment settings and dynamic config point the app at them, and a login enables the two card
 * features. The test then stores the album replies and answers the wand's user-state request on
 * the event bus itself. It opens the gallery by command, waits for the indication to show the
 * answered amount, taps it and checks the request that tap sends. Dispose tears down the session,
 * the app and the server in that order and clears the settings.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.View;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.Contracts;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The shiny wand in the started program, for a player whose features have it: the album of the gallery opened from
    /// the lobby shows the wand's indication with the player's wands, as "BRITEVEX.ShinyWand"/"GetUserState" tells them
    /// (the wand's own feature, not in the tree, is played by the test), and a tap on it sends "OpenShinyWand" with the
    /// album and the view context.
    /// </summary>
    [Collection("App")]
    public sealed class ShinyWandTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance gives each run its own content root, which Dispose deletes.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "shiny-wand-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public ShinyWandTests()
        {
            // Both settings are set before TestApp.Start. The App collection runs its classes one
            // at a time, so these process-wide variables don't clash between test classes.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The collectibles path is the server base plus "collectibles/", so the replies stored
            // in the test under "collectibles/..." are the ones the app is served.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            _app.Resolve<DynamicConfigStore>().Set("collectibles:triggers_assets_id", "crs");
            // The asset id matches the "crs" configured just above. The inner data is a JSON
            // string holding empty trigger text lists, hence the doubled escaping.
            _server.Store("assets", "[{\"id\":\"crs\",\"data\":[{\"name\":\"receivePopupTriggersAssets\",\"type\":3," +
                "\"data\":\"{\\\"aceTriggerTexts\\\":[],\\\"regularTriggerTexts\\\":[]}\"}]}]");
            // The login is awaited synchronously, so every later step runs with the session scope
            // ready.
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.SlotoCardsV2, GameFeatureString.ShinyWand).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheAlbumShowsThePlayersWandsAndATapOpensTheWandOnTheAlbum()
        {
            // Album 7 is active. Its config, state and benefits below all use id 7 and set 70,
            // with one owned copy of card 700.
            _server.Store("collectibles/collection", "{\"id\":1,\"albums\":[{\"id\":7,\"state\":\"ACTIVE\",\"millisecondsToClose\":86400000}]}");
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[" +
                "{\"id\":70,\"name\":\"First\",\"cards\":[{\"id\":700,\"setId\":70,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\"}]}]}");
            _server.Store("collectibles/album/7/state", "{\"Id\":7,\"Sets\":[{\"Id\":70,\"Cards\":[{\"Id\":700,\"Count\":1}]}]}");
            _server.Store("collectibles/album/7/benefits", "{\"id\":7,\"reward\":5000000,\"bundleRewards\":[],\"sets\":[{\"id\":70,\"reward\":100000,\"bundleRewards\":[]}]}");
            // Holds the OpenShinyWand requests; a concurrent queue lets the handler enqueue while
            // the test polls IsEmpty.
            var opened = new ConcurrentQueue<WandAsked>();
            var bus = _session.Resolve<IEventBusService>();
            // Both subscriptions last only for the using block. The state answer has Amount 3 and
            // an expiration two hours ahead in ticks, so the timer asserted later reads 02:00, or
            // 01:59 once a second has passed.
            using (bus.SubscribeRequest<UnitSerializable, ShinyWandUserState>("BRITEVEX.ShinyWand", "GetUserState", (_, __) =>
                       Task.FromResult(new ShinyWandUserState { Amount = 3, Status = 0, Expiration = DateTime.UtcNow.AddHours(2).Ticks })))
            using (bus.SubscribeRequest<WandAsked, UnitSerializable>("BRITEVEX.ShinyWand", "OpenShinyWand", (asked, _) =>
                   {
                       opened.Enqueue(asked);
                       return Task.FromResult(UnitSerializable.Nothing);
                   }))
            {
                var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
                // Run on the host so that the command executes on the app's thread; album 7 is
                // opened with the lobby as its source.
                _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.SlotoCardsV2", "OpenGallery",
                    new GalleryContext(viewContext, 7, -1, GalleryOpenSource.Lobby)));

                AlbumShinyWandIndicationView wand = null;
                // Polls on the host until the indication exists, is not hidden and shows the
                // answered amount "3", within the 30000 limit.
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => (wand = FeatureLogin.Find<AlbumShinyWandIndicationView>(viewContext.View)) != null &&
                                                                 !wand.Hidden && wand._albumCountShinyActivationScreenTxt.TextLineRenderer.Text == "3"), 30000);
                // The card timer (TimerPresenter) counts the wands' two hours down in the indication.
                Assert.Matches("^0(1:59|2:00)$", _app.Host.Run(() => wand._albumTimerShinyActivationScreenTxt.TextLineRenderer.Text));

                // The tap on the activation button is what raises OpenShinyWand, which the handler
                // above captures.
                _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(wand, "btn_Activation").Tap());

                // The handler can run after Tap returns, so the test waits for the queue rather
                // than reading it at once.
                FeatureLogin.WaitUntil(() => !opened.IsEmpty);
                Assert.True(opened.TryPeek(out var asked));
                // SetId is expected to be 0 even though the gallery was opened with -1.
                Assert.Equal((7, 0), (asked.AlbumId, asked.SetId));
                Assert.False(string.IsNullOrEmpty(asked.ViewContextId));
            }
        }

        /// <summary>
        /// The OpenShinyWand payload, filled from the bus's dictionary. The casts unbox, so each
        /// value must arrive as exactly an int or a string, and a missing key throws
        /// KeyNotFoundException.
        /// </summary>
        private sealed class WandAsked : IFastDeserializable
        {
            public int AlbumId;
            public int SetId;
            public string ViewContextId;

            public void Deserialize(IDictionary<string, object> data)
            {
                AlbumId = (int)data["AlbumId"];
                SetId = (int)data["SetId"];
                ViewContextId = (string)data["ViewContextId"];
            }
        }

        public void Dispose()
        {
            // The session is disposed on the host thread, before the app that owns that thread is
            // disposed.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // DirectoryNotFoundException derives from IOException, so a root that was never
            // created is ignored too.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
