/*
 * Drives the signed-in program against a local HTTP test server to check the card features beyond
 * the album: a clan mate's card request post and sending a card for it, a clan challenge post's
 * texts, the received-cards history popup, and the wild card picker with its close warning. Each
 * test first stores canned JSON replies on the server by path. It then triggers the feature
 * through a resolved service or through a command sent by topic and name, and checks the server's
 * recorded requests and the view tree. The constructor points the collectibles and wall paths at
 * the server and logs in with the cards feature, and Dispose tears all of it down. StoreAlbum and
 * StoreAssets supply the album and asset packs the features read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.View;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.View.ViewData;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View;
using BRITEVEX.SlotoCardsV2.API.WildCard;
using BRITEVEX.Wall;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Challenge;
using BRITEVEX.Wall.Service;
using BRITEVEX.Wall.WallTrade.Command;
using BRITEVEX.Wall.WallTrade.Model;
using DynamicConfig;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 123's cards beyond the album (SlotoCards, SlotoCardsV2) in the started program, on the collectibles and wall server
    /// stand-ins: cards asked for on the clan wall, the wall's clan challenge posts, the history of cards received.
    /// </summary>
    [Collection("App")]
    public sealed class CardsTradeAndHistoryTests : IDisposable
    {
        /// <summary>
        /// Command topic passed to GenericCommandProxy.Execute; only the history and wild card
        /// tests send commands through it.
        /// </summary>
        private const string Topic = "BRITEVEX.SlotoCardsV2";

        /// <summary>
        /// A temporary folder unique to each test instance serves as the app's content root and is
        /// deleted in Dispose, so runs never share files.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "cards-trade-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The server starts during field initialisation, before the constructor body runs, so its
        /// BaseUrl is ready for the environment variables below.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Lifetime scope of the logged-in session. Feature services are resolved from it, while
        /// DynamicConfigStore and the view context are resolved from _app.
        /// </summary>
        private readonly ILifetimeScope _session;

        public CardsTradeAndHistoryTests()
        {
            // Environment variables are process-wide, so they are set before TestApp.Start and
            // cleared in Dispose. The App collection keeps xUnit from running these test classes
            // in parallel.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Both paths end in a slash, so the keys the tests store, such as
            // collectibles/collection and wall/messages, sit under these two prefixes.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            _app.Resolve<DynamicConfigStore>().Set("stage_data:wall_server_path", _server.BaseUrl + "wall/");
            // A constructor cannot await, so login blocks with GetAwaiter().GetResult(). The
            // feature flag turns on the card features the tests drive.
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.SlotoCardsV2).GetAwaiter().GetResult();
            // Registers two clan-1 users by id. The trade post's senderUserId 5 is matched to the
            // second entry, whose name the first test expects as the post's author.
            _session.Resolve<IWallUsersInfoService>().SetUsers("clan-1", new[]
            {
                new WallUserModel("Me", "7", WallUserRole.Member, true, ""),
                new WallUserModel("Anna", "5", WallUserRole.Admin, false, ""),
            });
        }

        [Fact]
        public async Task A_clan_mates_card_request_post_shows_the_cards_name_and_the_players_count_and_the_card_is_sent_for_it()
        {
            // The album supplies card 700, named a, with an owned count of 2, which the post shows
            // as its title and amount.
            StoreAlbum();
            // Pack trade-art is the message's assetId and holds the trade request texts, each
            // valued with its own name.
            StoreAssets(new JObject { ["id"] = "trade-art", ["data"] = Texts(WallAssetsConst.TradeRequestTexts) });
            // expirationTs 3601000 is 3,600,000 ms after serverTimestampMs 1000, so the request
            // has an hour left when it is read.
            _server.Store("wall/messages", "{\"wallId\":\"clan-1\",\"serverTimestampMs\":1000,\"messages\":[{\"messageId\":\"m-t\",\"channel\":\"COMMON\"," +
                "\"messageType\":\"TradeRequest\",\"timestampMs\":500,\"senderUserId\":5,\"assetId\":\"trade-art\"," +
                "\"payload\":{\"feature\":\"slotocards\",\"itemId\":700,\"itemGroupId\":7,\"requesterUserId\":5,\"orderId\":\"o-1\",\"expirationTs\":3601000}}]}");
            // The send's reply carries an empty rewards list, which is enough for the command to
            // finish without an error result.
            _server.Store("wall/trade/send", "{\"rewards\":[]}");

            var page = await _session.Resolve<IGettingWallMessageService>().GetWallMessage("clan-1", new[] { "COMMON" });

            // The single COMMON message must parse into the slotocards trade request model.
            var post = Assert.IsType<WallTradeSlotoCardsRequestModel>(Assert.Single(page.Messages));
            // One tuple checks three things: the author resolved from sender 5, card 700's name a,
            // and its owned count 2.
            Assert.Equal(("Anna", "a", 2L), (post.UserModel.Name, post.FeatureInfoModel.Title, post.FeatureInfoModel.ItemAmountModel.Amount));

            // The command runs on the app host with the current view context. Awaiting the host
            // call waits until the send completes.
            await _app.Host.Run(() => _session.Resolve<IWallSendTradeItemCommand>().Execute(post, _app.Resolve<IObservableViewContext>().ViewContext));

            // Exactly one send request must carry the post's orderId o-1 in its query.
            Assert.Contains("orderId=o-1", Assert.Single(_server.RequestsTo("wall/trade/send")).Query);
            Assert.False(post.TradeResult.IsWithError);
        }

        [Fact]
        public async Task A_clan_challenge_post_on_the_wall_carries_the_arena_challenges_texts()
        {
            // Pack 55 matches the payload's numeric assetId. Texts gives
            // ChallengeArenaCtaActionType the value DEEP_LINK and every other name its own name as
            // value.
            StoreAssets(
                new JObject { ["id"] = "55", ["data"] = Texts(new[] { "ChallengeArenaProgressIconLineOne", "ChallengeArenaCtaActionType", "ChallengeArenaButtonText" }, "DEEP_LINK") },
                new JObject { ["id"] = "post-art", ["data"] = Texts(WallAssetsConst.WallChallengeAssets) });
            // endTs 3601000 is one hour after server time 1000, and expirationTs 7201000 is two
            // hours after it, so the challenge is live when read.
            _server.Store("wall/messages", "{\"wallId\":\"clan-1\",\"serverTimestampMs\":1000,\"messages\":[{\"messageId\":\"m-c\",\"channel\":\"COMMON\"," +
                "\"messageType\":\"ChallengesEvent\",\"timestampMs\":500,\"assetId\":\"post-art\"," +
                "\"payload\":{\"challengeId\":\"ch-1\",\"assetId\":55,\"endTs\":3601000,\"expirationTs\":7201000}}]}");

            var page = await _session.Resolve<IGettingWallMessageService>().GetWallMessage("clan-1", new[] { "COMMON" });

            var post = Assert.IsType<WallChallengeMessageModel>(Assert.Single(page.Messages));
            // GetText returns the name itself, which shows the text came from pack 55, where each
            // value equals its name.
            Assert.Equal(("ch-1", "ChallengeArenaProgressIconLineOne"), (post.ChallengeId, post.ChallengeAssetsModel.GetText("ChallengeArenaProgressIconLineOne")));
        }

        [Fact]
        public void The_cards_history_shows_the_cards_received_with_their_trigger_texts_and_marks_the_newest_one_seen()
        {
            StoreAlbum();
            // Points the history trigger-texts lookup at asset pack crs, which is stored next.
            _app.Resolve<DynamicConfigStore>().Set("collectibles:triggers_assets_id", "crs");
            // Pack crs holds one type 3 entry whose data is a JSON string mapping trigger SPIN to
            // the text From a spin. GIFT has no mapping.
            StoreAssets(new JObject
            {
                ["id"] = "crs",
                ["data"] = new JArray(new JObject
                {
                    ["name"] = "receivePopupTriggersAssets", ["type"] = 3,
                    ["data"] = "{\"historyTriggerTexts\":[{\"trigger\":\"SPIN\",\"text\":\"From a spin\"}]}"
                })
            });
            // Two received cards: 700 by SPIN at timestamp 1000 and 701 by GIFT at timestamp 2000,
            // both in album 7.
            _server.Store("collectibles_storage/history/cards", "{\"history\":[{\"timestamp\":1000,\"cardId\":700,\"triggerType\":\"SPIN\"}," +
                "{\"timestamp\":2000,\"cardId\":701,\"triggerType\":\"GIFT\"}],\"affectedAlbums\":[7]}");
            _server.Store("collectibles_storage/history/unseenCards", "{\"unseenCardsAmount\":2}");
            // An empty reply for the mark-as-seen request, whose recorded query and body the test
            // checks at the end.
            _server.Store("collectibles_storage/history", "{}");
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            // The command is sent without waiting for it. The popup opens asynchronously, so the
            // next line polls for it for up to 30 seconds.
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowHistory", viewContext));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<CardsHistoryPopupView>(viewContext.View)) != null, 30000);
            // The rows are the DataModel of the TableNode inside the popup, read on the host
            // thread.
            var rows = _app.Host.Run(() => FeatureLogin.Find<TableNode>(FeatureLogin.Find<CardsHistoryPopupView>(viewContext.View)).DataModel);
            // Newest first. Card 701 (timestamp 2000) shows its raw trigger GIFT because no text
            // maps it. Card 700 (timestamp 1000) then shows the SPIN trigger's text.
            Assert.Equal(new[] { "GIFT", "From a spin" }, ((IEnumerable<CardHistoryItemViewData>)rows).Select(row => row.Source));
            // Marking as seen may happen after the popup appears, so the test waits for the
            // request before asserting there is exactly one.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("collectibles_storage/history").Count > 0, 30000);
            var seen = Assert.Single(_server.RequestsTo("collectibles_storage/history"));
            Assert.Contains("lastSeenCardTimestamp", seen.Query + seen.Body);
            // 2000 is the newest history timestamp. Query and body are joined so that either one
            // may carry it.
            Assert.Contains("2000", seen.Query + seen.Body);
        }

        [Fact]
        public void The_wild_card_picker_is_shown_with_the_cards_of_the_games_wedges()
        {
            StoreAlbum();
            // One pending wild card game, g-1. Its detail lists wedge 3, which pays card 701 as a
            // goods reward under the Card SKU, for album 7.
            _server.Store("client/game/wild-card", "{\"games\":[{\"gameId\":\"g-1\"}]}");
            _server.Store("client/game/wild-card/g-1", "{\"gameId\":\"g-1\",\"wedges\":[{\"wedgeId\":3,\"rewards\":[{\"type\":\"goods\"," +
                "\"info\":{\"skuId\":" + (long)SF.Common.Model.SkuId.Card + ",\"skuValue\":701}}]}],\"info\":{\"affectedAlbums\":[7]}}");
            // The reply for playing wedge 3 is stored so that a play, if one is made, gets an
            // answer.
            _server.Store("client/game/wild-card/g-1/3", "{\"wedgeId\":3}");
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            // The command's task is kept. The test expects it to stay unfinished while the picker
            // is open.
            var shown = _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowWildCard",
                new ShowWildCardContext(viewContext, WildCardPlayMode.Default, Array.Empty<string>())));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<WildCardPopupView>(viewContext.View)) != null, 30000);
            var picker = _app.Host.Run(() => FeatureLogin.Find<WildCardPopupView>(viewContext.View));
            // At least one card item view must be built from the wedge's reward.
            Assert.NotNull(_app.Host.Run(() => FeatureLogin.Find<WildCardItemView>(picker)));
            Assert.False(shown.IsCompleted);
        }

        /// <summary>A timed wild card game (its expiry an hour away): the picker's close asks first, telling the time left; the
        /// player may stay in the picker, or close it, giving up the game's card (no wedge is played).</summary>
        [Fact]
        public void Closing_the_picker_of_a_timed_wild_card_warns_with_the_time_left_before_giving_the_card_up()
        {
            StoreAlbum();
            _server.Store("client/game/wild-card", "{\"games\":[{\"gameId\":\"g-1\"}]}");
            // expiredAfterMs 3600000 gives the game one hour to expire. No reply is stored for
            // wedge 3, because no play is expected.
            _server.Store("client/game/wild-card/g-1", "{\"gameId\":\"g-1\",\"expiredAfterMs\":3600000,\"wedges\":[{\"wedgeId\":3,\"rewards\":[{\"type\":\"goods\"," +
                "\"info\":{\"skuId\":" + (long)SF.Common.Model.SkuId.Card + ",\"skuValue\":701}}]}],\"info\":{\"affectedAlbums\":[7]}}");
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            var shown = _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowWildCard",
                new ShowWildCardContext(viewContext, WildCardPlayMode.Default, Array.Empty<string>())));
            WildCardPopupView picker = null;
            FeatureLogin.WaitUntil(() => (picker = _app.Host.Run(() => FeatureLogin.Find<WildCardPopupView>(viewContext.View))) != null, 30000);

            WildCardWarningOnCloseView warning = null;
            // The first close only brings up the warning; the picker stays open.
            _app.Host.Run(() => picker._closeBtn.Tap());
            FeatureLogin.WaitUntil(() => (warning = _app.Host.Run(() => FeatureLogin.Find<WildCardWarningOnCloseView>(viewContext.View))) != null);
            // The timer text fills in asynchronously. Waiting until it is non-empty shows that the
            // time left is displayed.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => warning._timerTxt.TextLineRenderer.Text).Length > 0);
            // Stay removes the warning and leaves the picker and the command running, as the next
            // two lines check.
            _app.Host.Run(() => warning._stayBtn.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<WildCardWarningOnCloseView>(viewContext.View)) == null);
            Assert.False(shown.IsCompleted);

            // Second round: this time the warning's own close button is used, which gives up the
            // game and completes the command.
            _app.Host.Run(() => picker._closeBtn.Tap());
            FeatureLogin.WaitUntil(() => (warning = _app.Host.Run(() => FeatureLogin.Find<WildCardWarningOnCloseView>(viewContext.View))) != null);
            _app.Host.Run(() => warning._closeBtn.Tap());

            FeatureLogin.WaitUntil(() => shown.IsCompleted);
            // No request for wedge 3 means the card was given up without being played.
            Assert.Empty(_server.RequestsTo("client/game/wild-card/g-1/3"));
        }

        /// <summary>A wild card game whose expiry is an hour away: the close warning tells the same hour left, to the second.</summary>
        [Fact]
        public void The_close_warning_of_a_wild_card_expiring_in_an_hour_tells_the_hour_left()
        {
            StoreAlbum();
            _server.Store("client/game/wild-card", "{\"games\":[{\"gameId\":\"g-1\"}]}");
            _server.Store("client/game/wild-card/g-1", "{\"gameId\":\"g-1\",\"expiredAfterMs\":3600000,\"wedges\":[{\"wedgeId\":3,\"rewards\":[{\"type\":\"goods\"," +
                "\"info\":{\"skuId\":" + (long)SF.Common.Model.SkuId.Card + ",\"skuValue\":701}}]}],\"info\":{\"affectedAlbums\":[7]}}");
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowWildCard",
                new ShowWildCardContext(viewContext, WildCardPlayMode.Default, Array.Empty<string>())));
            WildCardPopupView picker = null;
            FeatureLogin.WaitUntil(() => (picker = _app.Host.Run(() => FeatureLogin.Find<WildCardPopupView>(viewContext.View))) != null, 30000);

            WildCardWarningOnCloseView warning = null;
            _app.Host.Run(() => picker._closeBtn.Tap());
            FeatureLogin.WaitUntil(() => (warning = _app.Host.Run(() => FeatureLogin.Find<WildCardWarningOnCloseView>(viewContext.View))) != null);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => warning._timerTxt.TextLineRenderer.Text).Length > 0);

            // The bounds are zero-padded hh:mm:ss strings, so string order follows time order. Up
            // to ten seconds may pass between loading the game and reading the timer.
            Assert.InRange(_app.Host.Run(() => warning._timerTxt.TextLineRenderer.Text), "00:59:50", "00:59:59");
        }

        /// <summary>
        /// Builds type 1 text entries, one per name, each valued with its own name. A name ending
        /// in ActionType takes value instead, but only when value is not null. For example, with
        /// value DEEP_LINK, ChallengeArenaCtaActionType gets the value DEEP_LINK.
        /// </summary>
        private static JArray Texts(string[] names, string value = null) =>
            new JArray(names.Select(name => new JObject { ["name"] = name, ["type"] = 1, ["data"] = name.EndsWith("ActionType") && value != null ? value : name }));

        /// <summary>
        /// All the given packs go into one JSON array stored under the single assets key.
        /// </summary>
        private void StoreAssets(params JObject[] packs) => _server.Store("assets", new JArray(packs).ToString());

        /// <summary>
        /// Stores album 7's replies: the collection (album opened, 86,400,000 ms or one day to
        /// close); a config with set 70 holding tradable cards 700 (a) and 701 (b); a state
        /// counting 2 of card 700 and 1 of card 701; the benefits; and an empty album mapping.
        /// </summary>
        private void StoreAlbum()
        {
            _server.Store("collectibles/collection", "{\"id\":1,\"albums\":[{\"id\":7,\"state\":\"OPENED\",\"millisecondsToClose\":86400000}]}");
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[" +
                "{\"id\":70,\"name\":\"First\",\"cards\":[{\"id\":700,\"setId\":70,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\",\"isTradable\":true},{\"id\":701,\"setId\":70,\"name\":\"b\",\"rareness\":2,\"type\":\"GOLD\",\"isTradable\":true}]}]}");
            _server.Store("collectibles/album/7/state", "{\"Id\":7,\"Sets\":[{\"Id\":70,\"Cards\":[{\"Id\":700,\"Count\":2},{\"Id\":701,\"Count\":1}]}]}");
            _server.Store("collectibles/album/7/benefits", "{\"id\":7,\"reward\":5000000,\"bundleRewards\":[],\"sets\":[{\"id\":70,\"reward\":100000,\"bundleRewards\":[]}]}");
            _server.Store("mapping", "{\"Albums\":[]}");
        }

        public void Dispose()
        {
            // The session scope is disposed on the host thread first, then the app, then the
            // server.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Deleting the temporary folder can fail while files are still held open. The
            // IOException is swallowed so cleanup cannot fail the test.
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
