/*
 * Drives the in-app message commands end to end against a local test server. Each test instance
 * starts its own server and app, points the app at that server through an environment variable,
 * and opens a signed-in session scope from which the tests resolve commands and the message
 * repository. Server answers are queued before a command runs. Afterwards, the requests the server
 * recorded are parsed to check what the command sent. The touch-area tests need no server and
 * check only which call to action the message took.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Session;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.InApp.API.UserMessages;
using BRITEVEX.Shared.Common.Model;
using Monosyne;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 056's in-app message commands from the running program, got from the command factory of the signed-in
    /// session as their callers do: the messages of a trigger pulled from the server stand-in's user messages
    /// service into the session's repository, the player's action reported to it, and the call to action a touch hit.
    /// </summary>
    [Collection("App")]
    public sealed class InAppTests : IDisposable
    {
        /// <summary>
        /// Paths the local server answers on and records requests under; recorded requests are
        /// looked up by the same strings.
        /// </summary>
        private const string TriggerPath = "user_messages/trigger";
        private const string ActionPath = "user_messages/action";

        /// <summary>
        /// A fresh server per test instance (xUnit builds one instance per test), so queued answers
        /// and recorded requests never carry over between tests.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public InAppTests()
        {
            // Set before the app starts so the started app takes this server's address. Because
            // the variable is process-wide, the class sits in the shared App collection, whose
            // tests xUnit runs one at a time.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The scope is tagged Authenticated and holds a session with user 7 and session s-1;
            // these are the userId and sessionId that the request assertions below expect the
            // commands to send.
            _session = _app.Container.BeginLifetimeScope("Authenticated", b => b.RegisterInstance(new GameSession("7", "s-1")).As<IGameSession>());
        }

        public void Dispose()
        {
            // Torn down in reverse order of creation: the session scope before the app whose
            // container it came from, then the server. Finally the variable is cleared so the next
            // test in the collection does not inherit this address.
            _session.Dispose();
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        /// <summary>
        /// Resolved through the session scope on each call, so every command is built with the
        /// session's registrations.
        /// </summary>
        private T Command<T>() => _session.Resolve<ICommandFactory>().Get<T>();

        private IUserMessagesRepository Repository => _session.Resolve<IUserMessagesRepository>();

        /// <summary>
        /// Builds one server message as JSON, with placement and action sent as their integer
        /// values; the expiration lies a day ahead of now so it is still in the future when the
        /// pull runs.
        /// </summary>
        private static JObject Message(long id, UserMessagePlacement placement) => new JObject
        {
            ["id"] = id,
            ["placement"] = (int)placement,
            ["expirationDate"] = DateTime.UtcNow.AddDays(1),
            ["data"] = new JObject { ["action"] = (int)MessageAction.OpenInAppPopUp },
        };

        /// <summary>
        /// Queues one trigger answer per call, so a test that pulls twice queues two and the pulls
        /// take them in order; with no messages, the answer carries an empty messages array.
        /// </summary>
        private void ServerAnswers(params JObject[] messages) =>
            _server.Enqueue(TriggerPath, 200, new JObject { ["messages"] = new JArray(messages.Cast<object>().ToArray()) }.ToString());

        /// <summary>Pulls the trigger's messages and waits until the repository has taken them (on the game thread).</summary>
        private async Task<bool> Pull(InAppEventType trigger, string value = null, InAppModelSettings settings = null)
        {
            // RunContinuationsAsynchronously keeps the awaiting test from running inline inside
            // the repository's event handler, on whatever thread raised the event.
            var updated = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Action<IUserMessagesRepository> onUpdate = r => updated.TrySetResult(true);
            // Subscribed before the command runs so an update raised during the pull is not
            // missed; TrySetResult tolerates the event firing more than once.
            Repository.UserMessagesUpdated += onUpdate;
            try
            {
                var any = await Command<IPullUserMessagesForSpecifiedTriggerCommand>().Execute(trigger, value, settings);
                // Only a pull that reported messages waits for the update; a false result returns
                // at once, and a missing update fails the test with a timeout after five seconds.
                if (any)
                    await updated.Task.WaitAsync(TimeSpan.FromSeconds(5));
                return any;
            }
            finally
            {
                // Unsubscribed even when the command or the wait throws, so a later pull in the
                // same test cannot complete this stale source.
                Repository.UserMessagesUpdated -= onUpdate;
            }
        }

        [Fact]
        public async Task A_triggers_messages_are_pulled_without_those_already_in_the_clan_lobby_or_the_news_feed()
        {
            // The first queued answer serves the ClanLobby pull: message 5 goes in as a clan lobby
            // banner and message 6 as a news feed entry.
            ServerAnswers(Message(5, UserMessagePlacement.ClanLobbyBanner), Message(6, UserMessagePlacement.NewsFeed));
            // The second answer serves the BecomeActive pull with 5, 6 and 7, all as in-app
            // messages. Only 7 is expected in InApps, because 5 and 6 are already held in other
            // placements.
            ServerAnswers(Message(5, UserMessagePlacement.InApp), Message(6, UserMessagePlacement.InApp), Message(7, UserMessagePlacement.InApp));

            Assert.True(await Pull(InAppEventType.ClanLobby));
            Assert.True(await Pull(InAppEventType.BecomeActive, "42", new InAppModelSettings { AutoCloseTimeInMilliseconds = 3000 }));

            Assert.Equal(new long[] { 5 }, Repository.ClanLobbyBanners.Select(m => m.Id));
            Assert.Equal(new long[] { 6 }, Repository.NewsFeed.Select(m => m.Id));
            var inApp = Assert.Single(Repository.InApps);
            // The settings passed to the second pull give the stored in-app message its auto-close
            // time of 3000 ms.
            Assert.Equal((7L, 3000), (inApp.Id, inApp.AutoCloseTimeInMilliseconds));
            var requests = _server.RequestsTo(TriggerPath);
            Assert.Equal(2, requests.Count);
            // The second recorded request is the BecomeActive pull; its form-encoded body carries
            // the trigger name, the event value 42, and the session's user and session ids.
            var second = HttpUtility.ParseQueryString(requests[1].Body);
            Assert.Equal(("BecomeActive", "42", "7", "s-1"), (second["trigger"], second["eventValue"], second["userId"], second["sessionId"]));
        }

        [Fact]
        public async Task A_trigger_without_messages_leaves_the_repository_as_it_was()
        {
            // An answer with an empty messages array, so the command reports false and Pull
            // returns without waiting for an update.
            ServerAnswers();

            Assert.False(await Pull(InAppEventType.BecomeActive));

            Assert.Empty(Repository.InApps);
            Assert.Single(_server.RequestsTo(TriggerPath));
        }

        [Fact]
        public async Task The_players_action_on_a_message_is_reported_to_the_server()
        {
            // An empty body is enough for the action endpoint, since the test checks only the
            // request that was sent.
            _server.Store(ActionPath, "");

            await Command<ISendInAppUserActionRequestCommand>().Execute(7, 2, MessageAction.OpenInAppAction);

            var request = HttpUtility.ParseQueryString(Assert.Single(_server.RequestsTo(ActionPath)).Body);
            // inAppId 7, ctaId 2 and the action's integer value come from the arguments; the
            // trailing 7 is the session's user id.
            Assert.Equal(("7", "2", ((int)MessageAction.OpenInAppAction).ToString(), "7"),
                (request["inAppId"], request["ctaId"], request["action"], request["userId"]));
        }

        /// <summary>
        /// Message 9 has no action of its own and count calls to action whose data runs cta1 to
        /// ctaN, so a returned 1-based index i should leave ActionData equal to cta followed by i.
        /// </summary>
        private static UserMessageModel MessageWithButtons(int count) => new UserMessageModel
        {
            Id = 9,
            Data = new UserMessageData
            {
                Action = MessageAction.None,
                Actions = Enumerable.Range(1, count)
                    .Select(i => new UserMessageCta { Action = MessageAction.OpenInAppAction, ActionData = "cta" + i })
                    .ToArray()
            }
        };

        [Fact]
        public void The_touched_call_to_action_is_picked_and_taken_by_the_message()
        {
            var message = MessageWithButtons(5);

            // Five buttons across 300x200: three in the top row (100 wide), two below (150 wide).
            var index = Command<IDefineInAppActionByTouchAreaCommand>().Execute(message, new Rectangle(0, 0, 300, 200), new Point(160, 150));

            // Point (160, 150) lies in the lower row (y at or past 100) and at or past x 150,
            // which is the second of that row's two buttons and so the fifth button overall.
            Assert.Equal(5, index);
            Assert.Equal((MessageAction.OpenInAppAction, "cta5"), (message.Data.Action, message.Data.ActionData));
        }

        /// <summary>
        /// With the horizontal five-button layout above, (250, 50) falls in the top row's third
        /// 100-wide cell and gives 3, while (149, 100) lands on the lower row left of x 150 and
        /// gives 4. The remaining rows fix the expected index for other button counts and for the
        /// vertical flag.
        /// </summary>
        [Theory]
        [InlineData(5, false, 250, 50, 3)]
        [InlineData(5, false, 149, 100, 4)]
        [InlineData(5, true, 150, 150, 5)]
        [InlineData(3, true, 10, 100, 2)]
        [InlineData(4, true, 299, 199, 4)]
        [InlineData(2, false, 300, 50, 1)]
        public void Each_layout_splits_the_area_into_its_rows_of_buttons(int buttons, bool vertical, int x, int y, int expected)
        {
            var message = MessageWithButtons(buttons);

            var index = Command<IDefineInAppActionByTouchAreaCommand>().Execute(message, new Rectangle(0, 0, 300, 200), new Point(x, y), vertical);

            Assert.Equal(expected, index);
            Assert.Equal("cta" + expected, message.Data.ActionData);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(7)]
        public void A_message_with_no_buttons_or_more_than_the_layouts_hold_keeps_its_own_action(int buttons)
        {
            var message = MessageWithButtons(buttons);

            var index = Command<IDefineInAppActionByTouchAreaCommand>().Execute(message, new Rectangle(0, 0, 300, 200), new Point(10, 10));

            // With zero or seven buttons the command returns 1 and copies no call to action,
            // leaving Action as None and ActionData as null.
            Assert.Equal(1, index);
            Assert.Equal((MessageAction.None, null), (message.Data.Action, message.Data.ActionData));
        }
    }
}
