/*
 * Drives the news feed end to end in a logged-in app with the NewsFeed feature. Messages queues a
 * trigger response on the local server, runs the pull command and waits for the repository's
 * update event. OpenFromTheBottomPanel publishes the bus event that shows the popup, and Shown
 * polls the node tree until a node of the asked type appears. Tests then tap buttons or rows
 * through Host.Run and check what the server recorded (viewed, action, trigger, bundles, bonus
 * calls) or what the bus and scene show. Each test instance gets its own temp content root, server
 * and app, all torn down in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.InApp.API.UserMessages;
using BRITEVEX.NewsFeed.Command;
using BRITEVEX.NewsFeed.Decorator;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Model.Builder;
using BRITEVEX.NewsFeed.View;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Common.Model;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 084's news feed in the signed-in program with the NewsFeed feature on: the player's news feed messages, pulled
    /// from the server stand-in's user messages service, shown in the feed's popup when the bottom panel's icon asks
    /// for it ("NewsFeedTopic"/"OpenNewsFeedEvent"), the message shown marked seen, and the closing told on the bus.
    /// </summary>
    [Collection("App")]
    public sealed class NewsFeedTests : IDisposable
    {
        /// <summary>
        /// Enqueue on this path supplies the body for a pull. RequestsTo on it lets tests count
        /// pulls, such as the NewsFeedClosed one sent after the popup closes.
        /// </summary>
        private const string TriggerPath = "user_messages/trigger";

        /// <summary>
        /// A unique folder per test instance, handed to the app as its content root and deleted in
        /// Dispose, so files written there do not carry over between tests.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "news-feed-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public NewsFeedTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Logs in standalone with only the NewsFeed feature and the NewsFeedTriggerOnLogin
            // feature string. It blocks on the result because a constructor cannot await.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.NewsFeed },
                GameFeatureString.NewsFeedTriggerOnLogin).GetAwaiter().GetResult();
        }

        /// <summary>The screen on top (the machine screen: the lobby is not in the build), where the feed shows.</summary>
        private ContainerNode Root => _app.Resolve<IObservableMachineViewContext>().ViewContext.View;

        /// <summary>
        /// Polls with WaitUntil, running each Find under Root on the host thread. The assignment
        /// inside the predicate keeps the node found so it can be returned.
        /// </summary>
        private T Shown<T>() where T : AbstractNode
        {
            T found = null;
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(Root))) != null);
            return found;
        }

        /// <summary>
        /// Builds one user message in JSON for the news feed placement. The url is the image or
        /// video path made absolute on _server, and the expiry is a day from now. Tests add fields
        /// such as rotation, bundleId or link afterwards by editing the returned object.
        /// </summary>
        private JObject Message(long id, MessageContentType contentType, int priority, string image = null) => new JObject
        {
            ["id"] = id,
            ["placement"] = (int)UserMessagePlacement.NewsFeed,
            ["contentType"] = (int)contentType,
            ["priority"] = priority,
            ["url"] = image == null ? null : _server.BaseUrl + image,
            ["expirationDate"] = DateTime.UtcNow.AddDays(1),
            ["data"] = new JObject { ["action"] = (int)MessageAction.OpenInAppPopUp, ["title"] = "news " + id },
        };

        /// <summary>The server gives the player these news feed messages, pulled as the program pulls a trigger's.</summary>
        private async Task Messages(params JObject[] messages)
        {
            // Queues one 200 response holding all the given messages for the next pull of the
            // trigger path.
            _server.Enqueue(TriggerPath, 200, new JObject { ["messages"] = new JArray(messages.Cast<object>().ToArray()) }.ToString());
            var repository = _session.Resolve<IUserMessagesRepository>();
            // RunContinuationsAsynchronously keeps the awaiting test from resuming inside the
            // event handler that completes the task.
            var updated = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Action<IUserMessagesRepository> onUpdate = r => updated.TrySetResult(true);
            // The handler is subscribed before the pull so that an update raised during Execute is
            // not missed.
            repository.UserMessagesUpdated += onUpdate;
            // The pull for InAppEventType.BecomeActive must report true. The wait below then ends
            // once UserMessagesUpdated fires, or throws TimeoutException after five seconds.
            Assert.True(await _session.Resolve<ICommandFactory>().Get<IPullUserMessagesForSpecifiedTriggerCommand>().Execute(InAppEventType.BecomeActive));
            await updated.Task.WaitAsync(TimeSpan.FromSeconds(5));
            // Unsubscribed so the handler does not outlive this call and react to later pulls in
            // the same test.
            repository.UserMessagesUpdated -= onUpdate;
        }

        /// <summary>
        /// Publishes, on the host thread, the topic and event that the bottom panel icon uses to
        /// ask for the feed.
        /// </summary>
        private void OpenFromTheBottomPanel() =>
            _app.Host.Run(() => _session.Resolve<IEventBusService>().PublishSimple("NewsFeedTopic", "OpenNewsFeedEvent"));

        [Fact]
        public async Task TheFeedOpensFromTheBottomPanelMarksTheMessageShownSeenAndTellsWhenItIsClosed()
        {
            _server.Store("img/a.png", "a");
            _server.Store("user_messages/viewed", "");
            // Message 12 has priority 5 and message 11 has priority 1, so 12 is the one expected
            // on screen and later counted viewed.
            await Messages(Message(11, MessageContentType.Image, 1, "img/a.png"), Message(12, MessageContentType.Image, 5, "img/a.png"));
            var closed = 0;
            using (_session.Resolve<IEventBusService>().SubscribeSimple("NewsFeedTopic", "NewsFeedClosedEvent", () => closed++))
            {
                OpenFromTheBottomPanel();

                var popup = Shown<NewsFeedPopup>();
                // Showing the popup alone sends no viewed request yet.
                Assert.Empty(_server.RequestsTo("user_messages/viewed"));

                _app.Host.Run(() => popup._btnClose.Tap());
                FeatureLogin.WaitUntil(() => closed == 1);
            }
            // The message on screen (the higher priority first) is counted seen as the player leaves it.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("user_messages/viewed").Count == 1);
            // The viewed body is form-encoded, so ParseQueryString reads its inAppId.
            Assert.Equal("12", HttpUtility.ParseQueryString(_server.RequestsTo("user_messages/viewed").Single().Body)["inAppId"]);
            FeatureLogin.WaitUntil(() => _server.RequestsTo(TriggerPath).Count == 2);
            // Index 1 is the pull sent after closing, carrying trigger=NewsFeedClosed.
            Assert.Equal("NewsFeedClosed", HttpUtility.ParseQueryString(_server.RequestsTo(TriggerPath)[1].Body)["trigger"]);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<NewsFeedPopup>(Root)));
        }

        [Fact]
        public async Task TheFeedMovesOnByItselfOnceTheMessagesRotationIsUpCountingTheMessageItLeftSeen()
        {
            _server.Store("img/a.png", "a");
            _server.Store("user_messages/viewed", "");
            var first = Message(31, MessageContentType.Image, 5, "img/a.png");
            var second = Message(32, MessageContentType.Image, 1, "img/a.png");
            // Both messages get a rotation of 1. Message 31 leads with priority 5, so it is the
            // one counted when the feed moves on.
            first["rotation"] = second["rotation"] = 1;
            await Messages(first, second);

            OpenFromTheBottomPanel();
            Shown<NewsFeedPopup>();

            // No tap: after its second on screen the first message gives way to the next, and is counted seen.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("user_messages/viewed").Count == 1);
            Assert.Equal("31", HttpUtility.ParseQueryString(_server.RequestsTo("user_messages/viewed").Single().Body)["inAppId"]);
            // Moving on by itself keeps the popup open.
            Assert.NotNull(_app.Host.Run(() => FeatureLogin.Find<NewsFeedPopup>(Root)));
        }

        [Fact]
        public async Task FeedItemsAreBuiltFromTheMessagesByPriorityLeavingOutBundlesWithoutCoins()
        {
            // Bundle b-1 has one sku unit with skuId 0 and amount 5000. Bundle b-2 has no units,
            // so message 24 yields no item despite the highest priority, 9.
            _server.Store("bundles", "[{\"id\":\"b-1\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"data\":{\"amount\":5000}}]}," +
                "{\"id\":\"b-2\",\"skuUnits\":[]}]");
            var bundle = Message(23, MessageContentType.Bundle, 2, "img/b.png");
            bundle["data"]["bundleId"] = "b-1";
            var emptyBundle = Message(24, MessageContentType.Bundle, 9, "img/c.png");
            emptyBundle["data"]["bundleId"] = "b-2";
            // The priorities are 1, 3, 2 and 9. With 24 dropped, descending order gives 22 (3), 23
            // (2), 21 (1), the order asserted below.
            await Messages(Message(21, MessageContentType.Image, 1, "img/a.png"), Message(22, MessageContentType.Video, 3, "video/v.mp4"), bundle, emptyBundle);
            var commands = _session.Resolve<ICommandFactory>();

            // Collecting and building both run on the host thread. The builder gets the collected
            // decorators as an array.
            var input = await _app.Host.Run(() => commands.Get<NewsFeedCollectInAppsCommand>().Execute(default));
            var items = await _app.Host.Run(() => _session.Resolve<NewsFeedItemsBuilder>().BuildAll(input.ToArray<INewsFeedInputDataDecorator>(), default));

            Assert.Equal(new long[] { 22, 23, 21 }, items.Cast<NewsFeedInAppItemModel>().Select(i => i.InAppId));
            Assert.IsType<NewsFeedVideoInAppItemModel>(items[0]);
            Assert.Equal(5000, Assert.IsType<NewsFeedBundleInAppItemModel>(items[1]).CoinsAmount);
            Assert.IsType<NewsFeedImageInAppItemModel>(items[2]);
            // A single bundles request is expected, with b-1 named in its bundleIds query.
            Assert.Contains("bundleIds=b-1", _server.RequestsTo("bundles").Single().Query);
        }

        [Fact]
        public async Task TheNewsBonusIsAskedOfTheRegularBonusClaimedAndCollectedForItsCoins()
        {
            // The regular bonus body reports 0 seconds to the next bonus and 750 coins. The claim
            // answers with bonusId nb-1, whose collect path is stored next.
            _server.Store("regular_bonus", "{\"timeToNextBonusInSec\":0,\"skuUnits\":[{\"skuId\":0,\"amount\":750}]}");
            _server.Store("regular_bonus/claim", "{\"bonusId\":\"nb-1\"}");
            _server.Store("user_bonuses/nb-1/collect", "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":0,\"skuData\":{\"amount\":750}}}]}");
            var commands = _session.Resolve<ICommandFactory>();

            // Each command gets five seconds, after which WaitAsync throws TimeoutException.
            var bonus = await commands.Get<GetNewsFeedBonusAvailableCommand>().Execute().WaitAsync(TimeSpan.FromSeconds(5));
            // Collecting goes through one claim and one user_bonuses/nb-1/collect request. The
            // coins returned come from the amount in the collect body, 750.
            var coins = await commands.Get<NewsFeedBonusCollectCommand>().Execute(new NewsFeedRegularBonusModel(0, string.Empty, 750, false))
                .WaitAsync(TimeSpan.FromSeconds(5));

            Assert.Equal(750, bonus.SkuUnits.Single().SkuData.Amount);
            // The availability request names bonusType DailyBonusV2 in its form body.
            Assert.Equal("DailyBonusV2", HttpUtility.ParseQueryString(_server.RequestsTo("regular_bonus").Single().Body)["bonusType"]);
            Assert.Single(_server.RequestsTo("regular_bonus/claim"));
            Assert.Single(_server.RequestsTo("user_bonuses/nb-1/collect"));
            Assert.Equal(750, coins);
        }

        [Fact]
        public async Task TappingTheMessageShownTakesItsActionAndClosesTheFeed()
        {
            _server.Store("img/a.png", "a");
            _server.Store("user_messages/viewed", "");
            _server.Store("user_messages/action", "");
            await Messages(Message(31, MessageContentType.Image, 1, "img/a.png"));
            OpenFromTheBottomPanel();
            Shown<NewsFeedPopup>();

            // The feed takes touches once its appearing is over: the player taps until it does.
            var table = Shown<NewsFeedTableNode>();
            FeatureLogin.WaitUntil(() =>
            {
                // TouchUpRow(0) taps the first row. The short sleep gives the tap's work time
                // before the popup is looked for again.
                _app.Host.Run(() => table.TouchUpRow(0));
                Thread.Sleep(100);
                return _app.Host.Run(() => FeatureLogin.Find<NewsFeedPopup>(Root)) == null;
            });

            FeatureLogin.WaitUntil(() => _server.RequestsTo("user_messages/action").Count > 0);
            var action = HttpUtility.ParseQueryString(_server.RequestsTo("user_messages/action").First().Body);
            // The action request carries the message id and its data.action, here OpenInAppPopUp
            // as Message sets it.
            Assert.Equal(("31", ((int)MessageAction.OpenInAppPopUp).ToString()), (action["inAppId"], action["action"]));
        }

        [Fact]
        public async Task TheFeedOpensAgainWithTheNewMessagesWhenTheyChangeWhileItIsOpen()
        {
            _server.Store("img/a.png", "a");
            _server.Store("user_messages/viewed", "");
            await Messages(Message(41, MessageContentType.Image, 1, "img/a.png"));
            var closed = 0;
            using (_session.Resolve<IEventBusService>().SubscribeSimple("NewsFeedTopic", "NewsFeedClosedEvent", () => closed++))
            {
                OpenFromTheBottomPanel();
                var first = Shown<NewsFeedPopup>();

                // A new pull while the popup is open must replace it with a different popup
                // instance without raising NewsFeedClosedEvent.
                await Messages(Message(42, MessageContentType.Image, 7, "img/a.png"));

                NewsFeedPopup second = null;
                FeatureLogin.WaitUntil(() => (second = _app.Host.Run(() => FeatureLogin.Find<NewsFeedPopup>(Root))) != null && second != first);
                Assert.Equal(0, closed);
            }
        }

        [Fact]
        public async Task TheVideoOfTheMessageShownPlaysAndThePlayerPausesAndMutesIt()
        {
            _server.Store("video/v.mp4", "v");
            _server.Store("user_messages/viewed", "");
            await Messages(Message(51, MessageContentType.Video, 1, "video/v.mp4"));
            var settings = _app.Resolve<IGamerSettings>();
            // Sound is turned on first so that muting from the video item shows as a change to the
            // setting.
            _app.Host.Run(() => settings.SoundsEnabled.Value = true);
            OpenFromTheBottomPanel();

            var popup = Shown<NewsFeedPopup>();
            var item = Shown<NewsFeedMessageVideoContentItem>();
            // The video counts as playing once a VideoPlayer node sits in _placeVideo and pause is
            // enabled. While it plays, play is disabled.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ContainerNode>(item._placeVideo, "VideoPlayer") != null && !item._btnPause.Disabled));
            Assert.True(_app.Host.Run(() => item._btnPlay.Disabled));

            _app.Host.Run(() => item._btnPause.Tap());
            // Muting from the item turns off the player's own SoundsEnabled setting.
            _app.Host.Run(() => item._btnMuteOn.Tap());

            Assert.True(_app.Host.Run(() => item._btnPause.Disabled && !item._btnPlay.Disabled));
            Assert.False(settings.SoundsEnabled.Value);

            // The player's sound setting comes back as it was once the feed is closed.
            _app.Host.Run(() => popup._btnClose.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<NewsFeedPopup>(Root)) == null);
            FeatureLogin.WaitUntil(() => settings.SoundsEnabled.Value);
        }

        [Fact]
        public async Task TheFeedOpensOnceAfterTheLoginsMessagesWereShown()
        {
            _server.Store("img/a.png", "a");
            _server.Store("user_messages/viewed", "");
            await Messages(Message(61, MessageContentType.Image, 1, "img/a.png"));
            var bus = _session.Resolve<IEventBusService>();

            // With false the feed stays closed. The sleep leaves time for it to appear if it were
            // going to.
            _app.Host.Run(() => bus.Publish("InApps", "InAppsShown", false));
            Thread.Sleep(300);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<NewsFeedPopup>(Root)));

            // The first true opens the feed. After it is closed, a second true opens nothing.
            _app.Host.Run(() => bus.Publish("InApps", "InAppsShown", true));
            var popup = Shown<NewsFeedPopup>();
            _app.Host.Run(() => popup._btnClose.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<NewsFeedPopup>(Root)) == null);

            _app.Host.Run(() => bus.Publish("InApps", "InAppsShown", true));
            Thread.Sleep(300);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<NewsFeedPopup>(Root)));
        }

        [Fact]
        public async Task TheTermsAndTheReadMoreLinkOfTheMessageShownOpenInTheBrowserTheLinkOnlyWhileItsPanelIsOpen()
        {
            _server.Store("img/a.png", "a");
            _server.Store("user_messages/viewed", "");
            var message = Message(71, MessageContentType.Image, 1, "img/a.png");
            var data = (JObject)message["data"];
            data["readMoreText"] = "All about it";
            data["link"] = "https://news.test/more";
            data["linkTitle"] = "More";
            data["tosUrl"] = "https://news.test/tos";
            await Messages(message);
            OpenFromTheBottomPanel();
            var item = Shown<NewsFeedMessageImageItem>();
            // Counts the browser launches for a URL among the activities the host recorded.
            int Opened(string url) => _app.Host.StartedActivities.Count(i => i.DataString == url);

            // Tapping repeats until the item accepts taps and the terms URL opens.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => item._btnTermsOfService.Tap());
                Thread.Sleep(100);
                return Opened("https://news.test/tos") > 0;
            });
            // The item takes taps once it is in focus: the player opens the panel and taps its link until it does.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => item._btnLink.Tap());
                // The link opens nothing while the read-more panel is closed.
                Assert.Equal(0, Opened("https://news.test/more"));
                _app.Host.Run(() => item._btnReadMore.Tap());
                _app.Host.Run(() => item._btnLink.Tap());
                Thread.Sleep(100);
                return Opened("https://news.test/more") > 0;
            });

            // Tapping read more again closes the panel, so the link tap that follows leaves the
            // count at one.
            _app.Host.Run(() => item._btnReadMore.Tap());
            _app.Host.Run(() => item._btnLink.Tap());
            Assert.Equal(1, Opened("https://news.test/more"));
        }

        public void Dispose()
        {
            // Teardown mirrors setup in reverse order.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException while deleting the temp folder is ignored, so teardown cannot fail
            // the test on it.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
