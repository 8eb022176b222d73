/*
 * Runs the promo poll flow of a signed-in session through its show command and the popup it adds
 * to the orchestrator's root view, then checks the requests the test server received. The
 * constructor writes a card scene file into a temporary content root, points the app at that root
 * and at the server, and logs in. It also stores a background image and an empty promotions reply.
 * Each test stores its polls and vote replies before showing them. Show returns the command's
 * task, Shown waits for a node to appear, and Vote parses the form body of a poll's single vote
 * request. Taps and view reads run through _app.Host.Run.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Autofac;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.ChoosePromo.API;
using BRITEVEX.ChoosePromo.View;
using BRITEVEX.Orchestrator.Registration;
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
    /// 125/ChoosePromo in the signed-in program: "ChoosePromo"/"ChoosePromoShow" loads the poll from the poll service (the
    /// server stand-in), shows its cards over the poll's background, and sends the player's vote, the game's choice
    /// (Lucy) or a skip; a vote refreshes the promotions and boosters, is told on the bus and celebrated. At start, the
    /// polls the server assigned to the player are shown once the login in-apps were.
    /// </summary>
    [Collection("App")]
    public sealed class ChoosePromoTests : IDisposable
    {
        /// <summary>
        /// A fresh directory for each test instance; Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "choose-promo-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public ChoosePromoTests()
        {
            // The poll's cards are laid out in columns of their scene's width.
            Directory.CreateDirectory(Path.Combine(_root, "Popups/ChooseYourPromo"));
            File.WriteAllText(Path.Combine(_root, "Popups/ChooseYourPromo/scenePromoPickerCard.object"), "300x400");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _server.Store("cdn/bg.png", "BG");
            // The promotions reply is empty; the tests only count the requests made to it.
            _server.Store("promotions", "{}");
        }

        /// <summary>
        /// Trims a trailing slash before joining, so a base ending in "/" plus "cdn/bg.png" gives
        /// base + "cdn/bg.png" with one slash.
        /// </summary>
        private string Url(string path) => _server.BaseUrl.TrimEnd('/') + "/" + path;

        /// <summary>
        /// Stores a poll with three choices, ids 1 to 3, each with thumbnail, description and
        /// submitted image URLs, and a background URL in its data.
        /// </summary>
        private void StorePoll(string id, int choicesLimit = 1, bool hasVoted = false, bool hasDefaultChoices = true)
        {
            var choices = new JArray(new[] { 1, 2, 3 }.Select(c => new JObject
            {
                ["id"] = c, ["type"] = "promo" + c, ["thumbnailUrl"] = Url($"cdn/t{c}.png"),
                ["descriptionUrl"] = Url($"cdn/d{c}.png"), ["submittedUrl"] = Url($"cdn/s{c}.png")
            }));
            _server.Store("polls/" + id, new JObject
            {
                ["id"] = id, ["choices"] = choices, ["choicesLimit"] = choicesLimit, ["hasVoted"] = hasVoted,
                ["hasDefaultChoices"] = hasDefaultChoices, ["data"] = new JObject { ["background"] = Url("cdn/bg.png") }
            }.ToString());
        }

        private ContainerNode Root => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        private Task<object> Show(string pollId)
        {
            // SourceId 5 and SourceType Adventures are what the vote request reports. The command
            // runs on the host thread, and its task completes with the ChoosePromoResult.
            var param = new ChoosePromoParams { PollId = pollId, SourceId = 5, SourceType = ChoosePromoSourceType.Adventures };
            return _app.Host.Run(() => _session.Resolve<ChoosePromoShowCommandsProxy>().Execute("ChoosePromo", "ChoosePromoShow",
                new ChoosePromoContext(_app.Resolve<IModulesOrchestrator>().RootViewContext, Root, param, CancellationToken.None, true)));
        }

        private T Shown<T>() where T : AbstractNode
        {
            T found = null;
            // found is assigned inside the predicate, so the node seen on the last check is the
            // one returned.
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(Root))) != null);
            return found;
        }

        /// <summary>
        /// Single fails if the poll got no vote request or more than one.
        /// </summary>
        private NameValueCollection Vote(string pollId) => HttpUtility.ParseQueryString(_server.RequestsTo($"polls/{pollId}/vote").Single().Body);

        [Fact]
        public async Task ThePlayersVoteIsSentToldAndCelebrated()
        {
            StorePoll("p1");
            _server.Store("polls/p1/vote", "[{\"id\":2}]");
            var voted = 0;
            // Counted with Interlocked because the handler may run on a thread other than the
            // test's.
            using (_app.Resolve<IEventBusService>().SubscribeSimple("ChoosePromo", "ChoosePromoVoted", () => Interlocked.Increment(ref voted)))
            {
                var show = Show("p1");
                var popup = Shown<ChoosePromoPopup>();
                _app.Host.Run(() =>
                {
                    var cards = popup.FindByType<PollVariantView>().ToArray();
                    Assert.Equal(3, cards.Length);
                    // OK stays disabled while no card is checked.
                    Assert.False(popup.OkBtnEnabled);
                    cards[0]._pickerCard.Tap();
                    // With choicesLimit 1, checking the second card unchecks the first, as the
                    // next assert shows.
                    cards[1]._pickerCard.Tap();
                    Assert.False(cards[0]._pickerCard.Checked);
                    Assert.True(popup.OkBtnEnabled);
                    Assert.False(popup.LucyBtnEnabled);
                    popup._okBtn.Tap();
                });

                var celebration = Shown<CelebrationPopupView>();
                // Card index 1 is choice id 2, so the vote's choices field is the JSON list ["2"].
                Assert.Equal("[\"2\"]", Vote("p1")["choices"]);
                Assert.Equal("Adventures", Vote("p1")["sourceType"]);
                Assert.Equal(1, voted);
                // A vote reads the promotions once. The boosters are read asynchronously, so the
                // test waits for that read.
                Assert.Single(_server.RequestsTo("promotions"));
                FeatureLogin.WaitUntil(() => _session.Resolve<BoostersServiceStandIn>().Reads == 1);
                _app.Host.Run(() => celebration._closeBtn.Tap());
                // The show task completes only after the celebration is closed.
                Assert.Equal(ChoosePromoResult.Submitted, await show.WaitAsync(TimeSpan.FromSeconds(5)));
            }
        }

        [Fact]
        public async Task LucyLeavesTheChoiceToTheServerWhoseChoicesAreCelebrated()
        {
            StorePoll("p1");
            // The server answers with choices 1 and 3, which the celebration shows as two items.
            _server.Store("polls/p1/vote", "[{\"id\":1},{\"id\":3}]");
            var show = Show("p1");
            var popup = Shown<ChoosePromoPopup>();

            _app.Host.Run(() => popup._lucyBtn.Tap());

            var celebration = Shown<CelebrationPopupView>();
            // Leaving the choice to the server sends an empty list with sourceTrigger None.
            Assert.Equal("[]", Vote("p1")["choices"]);
            Assert.Equal("None", Vote("p1")["sourceTrigger"]);
            _app.Host.Run(() => Assert.Equal(2, celebration.FindByType<CelebrationPopupItemView>().Count()));
            _app.Host.Run(() => celebration._closeBtn.Tap());
            Assert.Equal(ChoosePromoResult.Submitted, await show.WaitAsync(TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public async Task ClosingThePollSkipsItWithoutRefreshingThePromotions()
        {
            StorePoll("p1", hasDefaultChoices: false);
            _server.Store("polls/p1/vote", "[]");
            var show = Show("p1");
            var popup = Shown<ChoosePromoPopup>();

            // The close button is found by its node name.
            _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.Widgets.ButtonNode>(popup, "CloseBtn").Tap());

            Assert.Equal(ChoosePromoResult.Skipped, await show.WaitAsync(TimeSpan.FromSeconds(5)));
            // A skip still sends a vote request, with no choices and sourceTrigger Skip, but the
            // promotions are not read.
            Assert.Equal("[]", Vote("p1")["choices"]);
            Assert.Equal("Skip", Vote("p1")["sourceTrigger"]);
            Assert.Empty(_server.RequestsTo("promotions"));
        }

        [Fact]
        public async Task APollAlreadyVotedIsNotShown()
        {
            StorePoll("p1", hasVoted: true);

            // A poll marked hasVoted ends with LoadError, and no popup is added.
            Assert.Equal(ChoosePromoResult.LoadError, await Show("p1").WaitAsync(TimeSpan.FromSeconds(5)));
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ChoosePromoPopup>(Root)));
        }

        [Fact]
        public void ThePollsAssignedToThePlayerAreShownOneAfterAnotherOnceTheLoginInAppsWere()
        {
            StorePoll("p1", hasDefaultChoices: false);
            StorePoll("p2", hasDefaultChoices: false);
            _server.Store("polls/p1/vote", "[]");
            _server.Store("polls/assigned", "[{\"id\":\"p1\"},{\"id\":\"p2\"}]");

            // This event starts showing the polls listed under polls/assigned.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("InApps", "InAppsShown"));

            var first = Shown<ChoosePromoPopup>();
            // Only p1 has been fetched while its popup is open; p2 is fetched after that popup
            // closes.
            Assert.Single(_server.RequestsTo("polls/p1"));
            Assert.Empty(_server.RequestsTo("polls/p2"));
            _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.Widgets.ButtonNode>(first, "CloseBtn").Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("polls/p2").Count == 1);
            // Polls shown this way are voted with sourceType UserAssigned and sourceId -1.
            Assert.Equal("UserAssigned", Vote("p1")["sourceType"]);
            Assert.Equal("-1", Vote("p1")["sourceId"]);
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // A failed delete is ignored so teardown still completes.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
