/*
 * Runs the album recompletion and duplicate conversion flows in a started app after logging in
 * with their features, sending each command on the "BRITEVEX.AlbumRecompletion" topic through
 * GenericCommandProxy and tapping through the views it shows. Server answers are stored on
 * GameServerStandIn under the recompletion/, collectibles/ and collectibles_storage/ paths set in
 * dynamic config. Each player starts with a real balance of 1000, so a paid reward shows up as
 * 1000 plus its amount. Send, WaitForView and the taps all run on the game's thread through
 * Host.Run, while Completes bounds each command task to 5 seconds. AlbumRecompletionOffTests logs
 * in without those features and checks that asking for the recompletion shows nothing and requests
 * nothing.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AlbumRecompletion.API;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.AlbumRecompletion.API.Restart;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Confirmation.View;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.View;
using BRITEVEX.AlbumRecompletion.Recompletion.Intro.View;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.View;
using BRITEVEX.AlbumRecompletion.Recompletion.Reward.View;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.View;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.API.AlbumInfo;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.API.Model;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using EventBus.Extensions.Commands;
using Monosyne.Scene.V3;
using Server;
using SF.Common.UI;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/AlbumRecompletion in the started program: a completed album recompleted for coins, and duplicate cards
    /// converted to coins, each asked on "BRITEVEX.AlbumRecompletion" as the album asks it, the server calls going to the
    /// server stand-in. The current album is the album's own answer (123's SlotoCardsV2, "GetAlbumsStatuses"), from its
    /// storage service on the server stand-in.
    /// </summary>
    [Collection("App")]
    public sealed class AlbumRecompletionTests : IDisposable
    {
        /// <summary>
        /// Every command in these tests is sent on this topic, and "ConversionDuplicatesUpdated" is
        /// subscribed on it.
        /// </summary>
        private const string Topic = "BRITEVEX.AlbumRecompletion";


        private readonly string _root = Path.Combine(Path.GetTempPath(), "album-recompletion-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public AlbumRecompletionTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Album config and benefits are then read from collectibles/ on this server, as
            // The_conversion_info_of_no_given_album_is_the_current_albums stores them.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            // Preview and restart are then requested under recompletion/ on this server.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:album_recompletion_server_path", _server.BaseUrl + "recompletion/");
            // A constructor cannot await, so the login is blocked on with GetResult; the session
            // scope it returns is what the tests resolve from.
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.AlbumRecompletion, GameFeatureString.AlbumRecompletionV2,
                GameFeatureString.CollectiblesStorageService).GetAwaiter().GetResult();
            // A known starting balance of 1000: 1000 + 250000 = 251000 and 1000 + 25000 = 26000
            // are the totals the tests expect.
            _app.Host.Run(() => _session.Resolve<IBalance>().SetRealBalance(1000));
        }

        [Fact]
        public async Task A_completed_album_recompleted_from_its_offer_pays_its_coins_when_they_are_collected()
        {
            _server.Store("recompletion/preview", "{\"Stars\":40,\"Coins\":250000}");
            _server.Store("recompletion/restart", "{\"Rewards\":{\"Coins\":{\"Amount\":250000}}}");

            // The task is kept and only awaited after Collect, because the command ends when the
            // flow is finished.
            var opened = Send("OpenAlbumRecompletion", new AlbumRecompletionContext(ViewContext()));
            var intro = WaitForView<AlbumRecompletionIntroView>();
            _app.Host.Run(() => intro._tellMeMoreBtn.Tap());
            var offer = WaitForView<AlbumRecompletionView>();
            // The preview's 250000 coins show formatted with a thousands separator, as "250,000".
            Assert.Equal("250,000", _app.Host.Run(() => offer._cardPriceTxt.TextLineRenderer.Text));
            _app.Host.Run(() => offer._convertNowBtn.Tap());
            var reward = WaitForView<AlbumRecompletionRewardView>();
            // Polled, since the reward text is filled only after the restart answer arrives.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => reward._coinsRewardTxt.TextLineRenderer.Text) == "250,000");
            // The balance is still 1000 here: the coins are paid on Collect, not when the reward
            // shows.
            Assert.Equal(1000, _session.Resolve<IBalance>().RealBalance);
            _app.Host.Run(() => reward._collectBtn.Tap());
            await Completes(opened);

            Assert.Single(_server.RequestsTo("recompletion/restart"));
            // 1000 + 250000 from the restart's Rewards.Coins.Amount.
            Assert.Equal(251000, _session.Resolve<IBalance>().RealBalance);
        }

        [Fact]
        public async Task Duplicates_converted_after_the_confirmation_pay_their_coins_and_tell_the_album()
        {
            // The check for album 5 says conversion is available with 3 duplicates and
            // remainingTime 90000, which the info reports as ConversionTime 90000f.
            _server.Store("collectibles_storage/convert/check/5", "{\"available\":true,\"duplicates\":3,\"remainingTime\":90000}");
            _server.Store("collectibles_storage/convert/preview/5", "{\"duplicates\":3,\"compensationAmount\":25000}");
            _server.Store("collectibles_storage/convert/perform/5", "{\"rewards\":{\"coins\":{\"amount\":25000}}}");
            var updated = 0;
            // The handler counts on the game's thread; disposing the subscription at the end of
            // the block stops the counting.
            using (_app.Host.Run(() => _session.Resolve<IEventBusService>().SubscribeSimple(Topic, "ConversionDuplicatesUpdated", () => updated++)))
            {
                var info = (ConversionAvailabilityInfo)await _session.Resolve<GenericCommandProxy>()
                    .Execute(Topic, "GetConversionDuplicatesInfo", new GetConversionDuplicatesInfoContext(5));
                Assert.True(info.ConversionAvailable);
                Assert.Equal(90000f, info.ConversionTime);

                var converted = Send("StartConversionDuplicates", new ConversionDuplicatesContext(ViewContext(), 5));
                var popup = WaitForView<ConversionDuplicatesPopup>();
                // The preview's compensationAmount of 25000 shows in the popup as "+  25K".
                Assert.Equal("+  25K", _app.Host.Run(() => popup._coinPrizeTxt.TextLineRenderer.Text));
                _app.Host.Run(() => popup._claimBundleBtn.Tap());
                var confirmation = WaitForView<ConversionConfirmationPopup>();
                // Only after the confirmation is the perform path requested.
                _app.Host.Run(() => confirmation._iWaitItBtn.Tap());
                await Completes(converted);

                Assert.Single(_server.RequestsTo("collectibles_storage/convert/perform/5"));
                // The album is told exactly once that its duplicates were updated.
                Assert.Equal(1, updated);
                // 1000 + 25000 from the perform answer's rewards.coins.amount.
                Assert.Equal(26000, _session.Resolve<IBalance>().RealBalance);
            }
        }

        [Fact]
        public async Task Duplicates_kept_with_later_are_rejected_on_the_server_and_pay_nothing()
        {
            _server.Store("collectibles_storage/convert/check/5", "{\"available\":true,\"duplicates\":3,\"remainingTime\":90000}");
            _server.Store("collectibles_storage/convert/preview/5", "{\"duplicates\":3,\"compensationAmount\":25000}");
            _server.Store("collectibles_storage/convert/reject/5", "{}");

            var converted = Send("StartConversionDuplicates", new ConversionDuplicatesContext(ViewContext(), 5));
            var popup = WaitForView<ConversionDuplicatesPopup>();
            // Later declines the offer: only reject is sent, and no coins are paid.
            _app.Host.Run(() => popup._laterBtn.Tap());
            await Completes(converted);

            // The command's result for a declined conversion is false.
            Assert.False((bool)await converted);
            Assert.Single(_server.RequestsTo("collectibles_storage/convert/reject/5"));
            Assert.Empty(_server.RequestsTo("collectibles_storage/convert/perform/5"));
            Assert.Equal(1000, _session.Resolve<IBalance>().RealBalance);
        }

        [Fact]
        public async Task The_conversion_info_of_no_given_album_is_the_current_albums()
        {
            // The brief lists album 8 as OPENED; with -1 as the album id, the check below goes to
            // album 8, so the current album is taken from here.
            _server.Store("collectibles_storage/common/brief", "{\"briefAlbums\":[{\"id\":8,\"iteration\":1,\"albumState\":\"OPENED\"," +
                "\"remainingTimeMs\":86400000,\"iterationStrategy\":\"UNLIMITED\"}]}");
            _server.Store("collectibles/album/8/config", "{\"id\":8,\"name\":\"Eight\",\"sets\":[{\"id\":80,\"name\":\"First\"," +
                "\"cards\":[{\"id\":800,\"setId\":80,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\"}]}]}");
            _server.Store("collectibles/album/8/benefits", "{\"id\":8,\"reward\":100000,\"bundleRewards\":[],\"sets\":[{\"id\":80,\"reward\":1000,\"bundleRewards\":[]}]}");
            _server.Store("collectibles_storage/album/8", "{\"id\":8,\"albums\":[{\"iteration\":1,\"sets\":[{\"Id\":80,\"Cards\":[]}]}]}");
            // An empty asset list, so the album's load does not wait on any asset.
            _server.Store("assets", "[]");
            _server.Store("collectibles_storage/convert/check/8", "{\"available\":false,\"remainingTime\":0}");

            var info = (ConversionAvailabilityInfo)await _session.Resolve<GenericCommandProxy>()
                .Execute(Topic, "GetConversionDuplicatesInfo", new GetConversionDuplicatesInfoContext(-1));

            Assert.False(info.ConversionAvailable);
            // A single check for album 8 shows that -1 was resolved to the current album before
            // the check was sent.
            Assert.Single(_server.RequestsTo("collectibles_storage/convert/check/8"));
        }

        private IViewContext ViewContext() => _app.Resolve<IObservableViewContext>().ViewContext;

        /// <summary>
        /// Runs the command on the game's thread and returns its task, not awaited.
        /// </summary>
        private Task<object> Send(string name, object context) =>
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, name, context));

        private static async Task Completes(Task task)
        {
            // WhenAny returns whichever finishes first; if the 5 second delay wins, Assert.Same
            // fails, and otherwise awaiting the task rethrows any exception it ended with.
            Assert.Same(task, await Task.WhenAny(task, Task.Delay(5000)));
            await task;
        }

        private T WaitForView<T>() where T : AbstractNode
        {
            T view = null;
            // Polls the current view context's tree on the game's thread until a view of type T
            // appears, and keeps it for the caller's taps.
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() => FeatureLogin.Find<T>(ViewContext().View))) != null);
            return view;
        }

        public void Dispose()
        {
            // The session is disposed on the game's thread and before the app that holds it.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// 125/AlbumRecompletion for a player without the album's recompletion: asked to open it, the program shows nothing.
    /// </summary>
    [Collection("App")]
    public sealed class AlbumRecompletionOffTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own folder name from a fresh Guid.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "album-recompletion-off-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public AlbumRecompletionOffTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The recompletion path is set so that a preview request, if one were made, would land
            // under recompletion/ where the test looks for it.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:album_recompletion_server_path", _server.BaseUrl + "recompletion/");
            // No feature strings are passed here, so the player does not have the recompletion.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public async Task The_recompletion_asked_for_shows_nothing()
        {
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            var opened = _app.Host.Run(() => _session.Resolve<GenericCommandProxy>()
                .Execute("BRITEVEX.AlbumRecompletion", "OpenAlbumRecompletion", new AlbumRecompletionContext(viewContext)));

            // The command still has to finish within 5 seconds, with no intro shown and no preview
            // requested.
            Assert.Same(opened, await Task.WhenAny(opened, Task.Delay(5000)));
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<AlbumRecompletionIntroView>(viewContext.View)));
            Assert.Empty(_server.RequestsTo("recompletion/preview"));
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
