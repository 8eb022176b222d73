/*
 * Tests a signed-in player's clan wall against a GameServerStandIn. Wall requests go to the
 * server's "wall/" path, and each test stores JSON replies per path before it acts. The
 * constructor logs in with only the Wall feature and registers the members of "clan-1", so posts
 * from user 5 read as Anna and from user 7 as the player. The tests send posts and bus status
 * posts, load pages, receive pushed posts, collect a bonus, decline a join request, and open the
 * popup for its in-app messages and paste button.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using System.Threading;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Contracts.Session;
using BRITEVEX.InApp.API.UserMessages;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Main.Command;
using BRITEVEX.Wall.Main.UI;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Service;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Exceptions;
using Monosyne.Events;
using Server;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 132's clan wall in the started program, for a signed-in player: the wall's posts go to and come from the wall
    /// server ("stage_data:wall_server_path"): chat text and stickers sent, other features' status posts sent over the bus,
    /// a page of posts loaded with the wall's members as senders, and live posts of the messaging topic "wall.messages";
    /// the wall opened ("BRITEVEX.Wall"/"OpenWallClicked"): its in-app messages and its paste.
    /// </summary>
    [Collection("App")]
    public sealed class WallTests : IDisposable
    {
        /// <summary>
        /// A unique folder for each test instance, so no two instances share content. Dispose
        /// deletes it together with everything in it.
        /// </summary>
        private readonly string _content = Path.Combine(Path.GetTempPath(), "wall-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public WallTests()
        {
            // Both settings must be in place before TestApp.Start.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _content);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Wall calls use this prefix, which is why every stored wall path below starts with
            // "wall/".
            _app.Resolve<DynamicConfigStore>().Set("stage_data:wall_server_path", _server.BaseUrl + "wall/");
            // Every send gets this reply, so the sending tests can count their posts on this one
            // path.
            _server.Store("wall/messages/send", "{\"messageId\":\"m-new\"}");
            // The wall feature on, so its root opens the wall on "OpenWallClicked".
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Wall }).GetAwaiter().GetResult();
            // The wall opened with its members, as the clans feature's "OpenWallClicked" gives them.
            _session.Resolve<IWallUsersInfoService>().SetUsers("clan-1", new[]
            {
                new WallUserModel("Me", "7", WallUserRole.Member, true, ""),
                new WallUserModel("Anna", "5", WallUserRole.Admin, false, ""),
            });
        }

        /// <summary>Opens the wall (no posts) in the lobby's view as the clans arena's wall button does, and gives its popup.</summary>
        private WallMainPopup OpenWall(out IViewContext context)
        {
            // An empty first page, so opening the wall does not depend on stored posts.
            _server.Store("wall/messages", "{\"wallId\":\"clan-1\",\"serverTimestampMs\":1000,\"messages\":[]}");
            // The wall is hosted under the orchestrator's root context. Its own context is a child
            // of the root, which is handed back to the caller through the out parameter.
            var root = _session.Resolve<IModulesOrchestrator>().RootViewContext;
            var wallContext = context = root.CreateChild(CancellationToken.None);
            // Published on the app's host. The parameters carry the wall id and name, one member,
            // the COMMON channel, the child context and the root's view.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Wall", "OpenWallClicked", new WallStartParameters("clan-1", "Lions",
                new[] { new WallUserModel("Me", "7", WallUserRole.Member, true, "") }, new IWallChannelModel[] { new WallChannelModel("COMMON", WallTab.Common, true) },
                wallContext, CancellationToken.None, ((ViewContext)root).View, null)));
            WallMainPopup wall = null;
            // Polls on the host until a WallMainPopup appears in the root's view, because the
            // popup is not there yet when the publish returns.
            FeatureLogin.WaitUntil(() => (wall = _app.Host.Run(() => FeatureLogin.Find<WallMainPopup>(((ViewContext)root).View))) != null);
            return wall;
        }

        /// <summary>The wall opened asks the server for the in-app messages of its trigger (WallOpened) and keeps them to show on the wall.</summary>
        [Fact]
        public void TheWallOpenedPullsItsInAppMessagesToShowOnTheWall()
        {
            // One in-app message for the trigger that the opened wall asks for.
            _server.Store("user_messages/trigger", "{\"messages\":[{\"id\":9,\"placement\":0,\"expirationDate\":\"2100-01-01T00:00:00Z\"}]}");

            OpenWall(out var wallContext);

            var repository = _session.Resolve<IUserMessagesRepository>();
            // Waits until the repository is filled, because the request for the trigger's messages
            // completes after the wall has opened.
            FeatureLogin.WaitUntil(() => repository.InApps.Length > 0);
            // The kept message is bound to the wall's child context, so it is shown on the wall.
            Assert.Same(wallContext, Assert.Single(repository.InApps).ViewContext);
            Assert.Contains("trigger=WallOpened", Assert.Single(_server.RequestsTo("user_messages/trigger")).Body);
        }

        /// <summary>A long press on the wall's input shows its paste button, which pastes the clipboard's text into the input and hides.</summary>
        [Fact]
        public void ALongPressOnTheInputShowsPasteWhichPastesTheClipboardsText()
        {
            var wall = OpenWall(out _);
            // The clipboard must hold the text before the button is tapped, because the paste
            // reads it at that moment.
            _app.Game.Platform.ClipBoard.SetText("Hi clan");
            _app.Host.Run(() => wall._pasteBtn.Hidden = true); // as the art starts it; the placeholder scene shows every node

            // A long touch on the input is what opens the paste button.
            _app.Host.Run(() => wall._inputMessege.Touch(new LongTouchEvent()));
            Assert.True(_app.Host.Run(() => wall.IsPasteButtonOpened));
            _app.Host.Run(() => wall._pasteBtn.Tap());

            // After the tap, the input holds the clipboard text and the paste button is closed
            // again.
            Assert.Equal(("Hi clan", false), _app.Host.Run(() => (wall.InputText, wall.IsPasteButtonOpened)));
        }

        /// <summary>
        /// Builds one COMMON-channel post. The text is inserted unescaped, so it must not contain
        /// quotes or backslashes.
        /// </summary>
        private static string Post(string id, string type, long senderId, long timestampMs, string text) =>
            $"{{\"messageId\":\"{id}\",\"channel\":\"COMMON\",\"messageType\":\"{type}\",\"timestampMs\":{timestampMs},\"senderUserId\":{senderId},\"textBody\":\"{text}\"}}";

        [Fact]
        public async Task ChatTextAndAStickerArePostedToTheWallsCommonChannel()
        {
            var sending = _session.Resolve<ISendingWallMessageService>();

            await sending.SendTextMessage("Hello clan", "clan-1");
            await sending.SendStickerMessage("sticker-3", "clan-1");
            // The empty text is not sent, so only the text and the sticker reach the server, in
            // that order.
            await sending.SendTextMessage("", "clan-1");

            // The parameters travel in the query and are URL-encoded, so the space in the text
            // shows as %20.
            var posts = _server.RequestsTo("wall/messages/send").Select(r => r.Query).ToArray();
            Assert.Equal(2, posts.Length);
            Assert.Contains("messageType=UserText", posts[0]);
            Assert.Contains("textBody=Hello%20clan", posts[0]);
            Assert.Contains("wallId=clan-1", posts[0]);
            Assert.Contains("channel=COMMON", posts[0]);
            Assert.Contains("messageType=Sticker", posts[1]);
            Assert.Contains("assetId=sticker-3", posts[1]);
        }

        [Fact]
        public void OtherFeaturesPostTheirStatusOverTheBusWithOrWithoutTheUnreadCounter()
        {
            // Send retries each publish until the wall has subscribed to the bus command.
            Send("SendStatusMessage", "status-1");
            Send("SendStatusMessageWithoutUnreadCounter", "status-2");

            var posts = _server.RequestsTo("wall/messages/send").Select(r => r.Query).ToArray();
            Assert.Equal(2, posts.Length);
            // The "&" tells plain COMMON apart from COMMON_WITHOUT_UNREAD_COUNTER, which starts
            // with the same text.
            Assert.Contains("channel=COMMON&", posts[0]);
            Assert.Contains("assetId=status-1", posts[0]);
            Assert.Contains("channel=COMMON_WITHOUT_UNREAD_COUNTER", posts[1]);
            Assert.Contains("messageType=UserStatusChanged", posts[1]);
        }

        [Fact]
        public async Task APageOfPostsIsBuiltInTimeOrderWithTheMembersAsSenders()
        {
            // Four posts out of order: the player's at 200, Anna's at 100, one of an unknown type
            // at 300, and one at 400 from user 9, who is not a member.
            _server.Store("wall/messages", "{\"wallId\":\"clan-1\",\"serverTimestampMs\":1000,\"messages\":[" +
                Post("m-2", "UserText", 7, 200, "mine") + "," + Post("m-1", "UserText", 5, 100, "hers") + "," +
                Post("m-3", "NoSuchType", 5, 300, "x") + "," + Post("m-4", "UserText", 9, 400, "a stranger's") + "]}");

            var page = await _session.Resolve<IGettingWallMessageService>().GetWallMessage("clan-1", new[] { "COMMON" });

            // Only m-1 and m-2 remain, sorted by timestamp. The unknown type and the post from the
            // non-member are both dropped.
            Assert.Equal(new[] { "m-1", "m-2" }, page.Messages.Select(m => m.MessageId));
            // Anna's post is a received text with her member name. The player's own post (sender
            // 7) becomes a sent text.
            var hers = Assert.IsType<ReceivedTextWallMessageModel>(page.Messages[0]);
            Assert.Equal("Anna", hers.UserModel.Name);
            Assert.IsType<SentTextWallMessageModel>(page.Messages[1]);
            // The page request names the channels asked for in its query.
            Assert.Contains("channels", Assert.Single(_server.RequestsTo("wall/messages")).Query);
        }

        /// <summary>A page with a trade status post (Anna sent the player the card 701 of album 7 he asked for) and Anna's
        /// sticker: the status tells the requester's text and the card's name from the album on the server; the sticker, its image.</summary>
        [Fact]
        public async Task ATradeStatusPostNamesTheCardAndAStickerPostGivesItsImage()
        {
            // Album configs are read from this collectibles path, which only this test sets.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[{\"id\":70,\"name\":\"First\",\"cards\":[" +
                "{\"id\":701,\"setId\":70,\"name\":\"b\",\"rareness\":2,\"type\":\"GOLD\"}]}]}");
            // The assets give the trade post its sender, receiver and others texts, and give the
            // sticker its image URL under the StickerUrl key.
            _server.Store("assets", "[{\"id\":\"trade-art\",\"data\":[{\"name\":\"TradeAssetsSender\",\"type\":1,\"data\":\"You sent\"}," +
                "{\"name\":\"TradeAssetsReceiver\",\"type\":1,\"data\":\"You got\"},{\"name\":\"TradeAssetsOthers\",\"type\":1,\"data\":\"They traded\"}]}," +
                "{\"id\":\"sticker-3\",\"data\":[{\"name\":\"" + WallAssetsConst.StickerUrl + "\",\"type\":1,\"data\":\"http://cdn/sticker-3.png\"}]}]");
            // The trade post from Anna (5) concerns item 701 of group 7, requested by the player
            // (7).
            _server.Store("wall/messages", "{\"wallId\":\"clan-1\",\"serverTimestampMs\":1000,\"messages\":[{\"messageId\":\"m-t\",\"channel\":\"COMMON\"," +
                "\"messageType\":\"TradeStatusChanged\",\"timestampMs\":100,\"senderUserId\":5,\"assetId\":\"trade-art\",\"payload\":{\"feature\":\"slotocards\"," +
                "\"itemId\":701,\"itemGroupId\":7,\"requesterUserId\":7}},{\"messageId\":\"m-s\",\"channel\":\"COMMON\",\"messageType\":\"Sticker\"," +
                "\"timestampMs\":200,\"senderUserId\":5,\"assetId\":\"sticker-3\"}]}");

            // This load runs on the app's host, unlike the other page loads.
            var page = await _app.Host.Run(() => _session.Resolve<IGettingWallMessageService>().GetWallMessage("clan-1", new[] { "COMMON" }));

            var status = Assert.IsType<BRITEVEX.Wall.WallTrade.Model.WallTradeStatusModel>(page.Messages[0]);
            // The player is the requester, so the receiver text "You got" is chosen. "b" is card
            // 701's name from the album config.
            Assert.Equal(("You got", "b"), (status.MessageText, status.ItemName));
            var sticker = Assert.IsType<BRITEVEX.Wall.Model.Stickers.WallReceivedStickerMessageModel>(page.Messages[1]);
            Assert.Equal("http://cdn/sticker-3.png", sticker.StickerImageModel.ImageUrl);
        }

        [Fact]
        public async Task AFailedPageLoadIsAnErrorNotAnEmptyWall()
        {
            // A single queued 500 reply for the page request.
            _server.Enqueue("wall/messages", 500);

            var page = await _session.Resolve<IGettingWallMessageService>().GetWallMessage("clan-1", new[] { "COMMON" });

            // A failed load gives the shared WithError instance rather than an empty page, so
            // callers can tell a failure from an empty wall.
            Assert.Same(GettingWallMessagesResponseModel.WithError, page);
        }

        [Fact]
        public void LivePostsOfTheWallAreToldWithTheirSenders()
        {
            var received = new ConcurrentQueue<GettingWallMessagesResponseModel>();
            // A ConcurrentQueue is used because the handler can be called on another thread while
            // the test polls the count.
            _session.Resolve<IReceivingWallMessagesService>().MessagesReceived += received.Enqueue;

            // Pushes again on each poll until the handler has received a page, so a push made
            // before the listener is ready does not fail the test.
            FeatureLogin.WaitUntil(() =>
            {
                _server.Push("messaging", "{\"id\":\"w1\",\"type\":\"wall.messages\",\"payload\":{\"wallId\":\"clan-1\",\"serverTimestampMs\":1000,\"messages\":[" +
                    Post("m-9", "UserText", 5, 900, "live") + "]}}");
                return received.Count > 0;
            });

            // Only the first received page is checked, because the repeated pushes may deliver
            // more.
            var message = Assert.IsType<ReceivedTextWallMessageModel>(Assert.Single(received.First().Messages));
            Assert.Equal(("clan-1", "Anna"), (received.First().WallId, message.UserModel.Name));
        }

        [Fact]
        public async Task ABonusPostIsCollectedFromTheServerAndShowsCollected()
        {
            // The bonus post's asset carries its collect trigger text.
            _server.Store("assets", "[{\"id\":\"bonus-art\",\"data\":[{\"name\":\"" + WallAssetsConst.BonusTrigger + "\",\"type\":1,\"data\":\"Collect\"}]}]");
            // A bonus post from Anna with bonus id wb-1 and one sku unit "SC" worth 500.
            _server.Store("wall/messages", "{\"wallId\":\"clan-1\",\"serverTimestampMs\":1000,\"messages\":[{\"messageId\":\"m-b\",\"channel\":\"COMMON\"," +
                "\"messageType\":\"Bonus\",\"timestampMs\":500,\"senderUserId\":5,\"assetId\":\"bonus-art\"," +
                "\"bonusData\":{\"bonusId\":\"wb-1\",\"activeToTs\":3601000,\"skuUnits\":[{\"skuId\":\"SC\",\"skuData\":{\"amount\":500}}]}}]}");
            // An empty success reply for collecting wb-1.
            _server.Store("user_bonuses/wb-1/collect", "{\"skuUnitResults\":[]}");
            var page = await _session.Resolve<IGettingWallMessageService>().GetWallMessage("clan-1", new[] { "COMMON" });
            var bonus = Assert.IsType<WallBonusMessageModel>(Assert.Single(page.Messages));

            // The collect command runs on the host with the app's observable view context.
            await _app.Host.Run(() => _session.Resolve<IWallCollectBonusCommand>().Execute(bonus, CancellationToken.None,
                _app.Resolve<IObservableViewContext>().ViewContext, null));

            Assert.Single(_server.RequestsTo("user_bonuses/wb-1/collect"));
            // A successful collect marks the post's bonus as processed successfully, which is what
            // makes it show as collected.
            Assert.Equal(WallInteractiveItemState.ProcessedSuccessfully, bonus.BonusData.State);
        }

        [Fact]
        public async Task AJoinRequestPostIsDeclinedForItsCandidate()
        {
            // Registers Bob (8) so the join request post's sender resolves to a wall member.
            _session.Resolve<IWallUsersInfoService>().SetUsers("clan-1", new[] { new WallUserModel("Bob", "8", WallUserRole.Member, false, "") });
            _server.Store("assets", "[{\"id\":\"join-art\",\"data\":[{\"name\":\"JoinRequestDescription\",\"type\":1,\"data\":\"Bob asks to join\"}," +
                "{\"name\":\"JoinRequestFailedDescription\",\"type\":1,\"data\":\"Failed\"}]}]");
            _server.Store("wall/messages", "{\"wallId\":\"clan-1\",\"serverTimestampMs\":1000,\"messages\":[{\"messageId\":\"m-j\",\"channel\":\"COMMON\"," +
                "\"messageType\":\"ClanJoinRequest\",\"timestampMs\":500,\"senderUserId\":8,\"assetId\":\"join-art\"}]}");
            // A 204 reply for rejecting member 8's request.
            _server.Enqueue("clans/public/v2/clans/my/members/8/reject", 204);
            var page = await _session.Resolve<IGettingWallMessageService>().GetWallMessage("clan-1", new[] { "COMMON" });
            var request = Assert.IsType<WallRequestMessageModel>(Assert.Single(page.Messages));

            // The post's decline button gives JoinRequestDecision.Rejected; the wall sends it for the post's sender.
            var result = await _app.Host.Run(() => _session.Resolve<IClanJoinConfirmService>()
                .SendJoinConfirmation(request.UserModel.Id, JoinRequestDecision.Rejected));

            // The reject endpoint's reply is reported as Declined.
            Assert.Equal(PrivateClanJoinResult.Declined, result);
            Assert.Single(_server.RequestsTo("clans/public/v2/clans/my/members/8/reject"));
        }

        /// <summary>
        /// Publishes a status request over the bus on the host and blocks until it completes. Until
        /// the wall has subscribed, the publish throws EventBusNoSubscribersException and the poll
        /// tries again.
        /// </summary>
        private void Send(string command, string assetId)
        {
            FeatureLogin.WaitUntil(() =>
            {
                try
                {
                    // The payload is a dictionary with the wall id and the asset id.
                    _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("BRITEVEX.Wall", command,
                        new Request(new Dictionary<string, object> { ["WallId"] = "clan-1", ["AssetId"] = assetId })).Task).GetAwaiter().GetResult();
                    return true;
                }
                catch (EventBusNoSubscribersException)
                {
                    return false;
                }
            });
        }

        /// <summary>
        /// A minimal IFastSerializable whose serialized form is exactly the dictionary it was
        /// given.
        /// </summary>
        private sealed class Request : IFastSerializable
        {
            private readonly IDictionary<string, object> _data;

            public Request(IDictionary<string, object> data) => _data = data;

            public IDictionary<string, object> Serialize() => _data;
        }

        public void Dispose()
        {
            // The session is disposed on the app's host before the app itself.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // Runs after the app is disposed and the variables are cleared, and deletes the
            // per-test content folder with everything in it.
            Directory.Delete(_content, true);
        }
    }
}
