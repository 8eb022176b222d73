/*
 * Drives the started game end to end through its clan tournaments. xUnit builds a new instance for
 * each test, and its constructor points the app's content root and server URL at a fresh temporary
 * folder and a started GameServerStandIn. It then stores the clans and tournament answers and
 * signs a player in with the clan tournaments and clans features. Tests either resolve services
 * from the signed-in session, or publish requests and server messages and then poll on the app's
 * host thread for named nodes and texts in a view context. Widget tests record registrations
 * through a private registrator. Dispose releases subscriptions, session, app, server, environment
 * and folder in that order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Clans.API.ClanBanner.Command;
using BRITEVEX.Clans.API.ClanBanner.Provider;
using BRITEVEX.Clans.Arena.Lobby.View;
using BRITEVEX.ClansTournaments.ClanBanner.Model;
using BRITEVEX.ClansTournaments.ClanBanner.Provider;
using BRITEVEX.ClansTournaments.ClanBanner.View;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.View;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.View;
using BRITEVEX.ClansTournaments.Common.Service;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Extenders;
using BRITEVEX.Widgets.API;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.View;
using SF.Common.GameState;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils.TaskResultNode;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 042's clan tournaments in the started program, for a player whose features have them: the clan's tournaments
    /// from the tournaments server (the server stand-in), and the arena opened on "BRITEVEX.ClansTournaments"/
    /// "ShowClansTournamentsArena" with the tournament's title, the clans by rank (their names from the clans feature's
    /// "BRITEVEX.Clans" answers, read from the clans server) and the player's own clan floating over the table with its place.
    /// </summary>
    [Collection("App")]
    public sealed class ClansTournamentsTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, named with a new GUID, so tests do not share
        /// content files; Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "clans-tournaments-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so the server is already listening
        /// and its BaseUrl exists when the environment variable is set below.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// The signed-in player's scope. Session-level services such as the tournaments service,
        /// the banner providers and the banner click commands are resolved from here rather than
        /// from _app.
        /// </summary>
        private readonly ILifetimeScope _session;
        /// <summary>
        /// Event bus subscriptions that a test adds; Dispose releases each one before the session
        /// is disposed.
        /// </summary>
        private readonly List<IDisposable> _answers = new List<IDisposable>();

        public ClansTournamentsTests()
        {
            // Both settings are put in the environment before TestApp.Start so that the app
            // started next sees them; Dispose sets both back to null.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The config key gives the id under which the clans' logo, SKU picture and navigation
            // packs are looked up; it matches the "clan-assets" entry stored at the end of the
            // constructor.
            var config = _app.Resolve<DynamicConfigStore>();
            config.Set("clans:logo_assets_id", "clan-assets");
            // The clans feature (123) answers the tournaments' "BRITEVEX.Clans" requests from the clans server: the
            // player's clan, and the participants' names with their logos from the clans' logo pack.
            _server.Store("clans/public/v2/users/me/clans", "{\"myClan\":{\"clanId\":\"clan-7\",\"role\":\"MEMBER\"}}");
            // Four clans, each with a logo id made of "logo-" plus its clan id, so clan-7 gets
            // "logo-clan-7", which is the id the logo pack below lists with its URLs.
            _server.Store("clans/public/v2/clans", new JObject
            {
                ["clans"] = new JArray(new[] { ("clan-1", "Lions"), ("clan-2", "Tigers"), ("clan-3", "Bears"), ("clan-7", "Wolves") }
                    .Select(c => new JObject { ["clanId"] = c.Item1, ["name"] = c.Item2, ["avatarId"] = "logo-" + c.Item1, ["type"] = "PUBLIC" }))
            }.ToString());
            // Blocks on the sign-in task so that every test starts with a live session holding
            // both features; the clans answers above are stored before this call.
            _session = FeatureLogin.SignIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone,
                new[] { GameFeature.ClanTournaments, GameFeature.Clans }, GameFeatureString.ClanTournaments).GetAwaiter().GetResult();

            // One tournament for clan-7. Its participants are stored out of rank order (ranks 2,
            // 1, 3, 4), so the first test can check that they come back ordered by rank. It ends
            // 3600000 ms, one hour, after the answer is read.
            _server.Store("clans_tournaments/clan/clan-7/tournaments", "[{\"tournamentId\":\"t-1\",\"tournamentEndsInMillis\":3600000," +
                "\"assetId\":\"t-assets\",\"clansGroupId\":\"g-1\",\"participants\":[" +
                "{\"clanId\":\"clan-2\",\"rank\":2,\"progress\":900},{\"clanId\":\"clan-1\",\"rank\":1,\"progress\":1500}," +
                "{\"clanId\":\"clan-3\",\"rank\":3,\"progress\":700},{\"clanId\":\"clan-7\",\"rank\":4,\"progress\":420}]," +
                "\"rewards\":[{\"rank\":1,\"coinsAmount\":50000},{\"rank\":4,\"coinsAmount\":5000}]}]");
            // The clans' logo pack: one item per clan, whose id equals that clan's avatarId, with
            // small, medium and big picture URLs.
            var logos = new JObject
            {
                ["items"] = new JArray(new[] { "clan-1", "clan-2", "clan-3", "clan-7" }.Select(id => new JObject
                {
                    ["id"] = "logo-" + id, ["smallLogoUrl"] = "http://cdn/" + id + "-small.png", ["mediumLogoUrl"] = "http://cdn/" + id + ".png",
                    ["bigLogoUrl"] = "http://cdn/" + id + "-big.png"
                }))
            };
            // The assets answer is a JSON array of two asset sets joined as strings: the
            // tournament's texts and pictures, and the clans' packs under the configured id.
            _server.Store("assets", "[" + new JObject
            {
                // Matches the tournament's assetId. Its ArenaTitle "Spring Cup" is the text most
                // tests wait for as the sign that the arena has loaded its assets.
                ["id"] = "t-assets",
                ["data"] = new JArray(new[] { ("ArenaTitle", "Spring Cup"), ("ArenaSubTitle", "Clan against clan"), ("ClanLobbyBannerImageUrl", "http://cdn/banner.png"),
                        ("PrizeBottomCustomImageUrl", "http://cdn/prize.png") }
                    .Select(a => new JObject { ["name"] = a.Item1, ["type"] = 1, ["data"] = a.Item2 }))
            } + "," + new JObject
            {
                // These entries carry a whole JSON document as a string value, so the logo pack is
                // written out with ToString instead of being nested as an object.
                ["id"] = "clan-assets",
                ["data"] = new JArray(new JObject { ["name"] = "clansLogo", ["type"] = 3, ["data"] = logos.ToString() },
                    // The clans' pictures of the rewards' SKUs (coins).
                    new JObject { ["name"] = "skuImage", ["type"] = 3, ["data"] = "{\"skuItems\":[{\"skuId\":0,\"logoUrl\":\"http://cdn/coins-reward.png\"}]}" },
                    // The clan lobby's navigation bar (a clan's lobby opens from the arena).
                    new JObject { ["name"] = "clanNavigationBar", ["type"] = 3, ["data"] = "{\"items\":[{\"position\":0,\"type\":\"MyClan\",\"name\":\"My Clan\"}]}" })
            } + "]");
        }

        [Fact]
        public async Task GetsTheClansTournamentsWithTheirParticipantsByRank()
        {
            // Reads clan-7's tournaments through the session's service, which is fed by the answer
            // the constructor stored for clan-7.
            var tournaments = await _session.Resolve<IClansTournamentsService>().GetTournamentsInfo("clan-7");

            // Assert.Single both requires exactly one tournament and hands it back for the checks
            // that follow.
            var tournament = Assert.Single(tournaments);
            // The three ids are compared at once as one tuple, so a mismatch in any of them fails
            // the check.
            Assert.Equal(("t-1", "g-1", "t-assets"), (tournament.TournamentId, tournament.ClansGroupId, tournament.AssetId));
            // The order of the participants must be by rank: the stored order clan-2, clan-1,
            // clan-3, clan-7 (ranks 2, 1, 3, 4) must come out as clan-1, clan-2, clan-3, clan-7.
            Assert.Equal(new[] { "clan-1", "clan-2", "clan-3", "clan-7" }, tournament.TournamentParticipantsModels.Select(p => p.ClanId));
            // The expiry is the time the answer was handled plus 3600000 ms, so measured
            // afterwards it lies just under an hour ahead; the lower bound of 3500000 leaves
            // 100000 ms for the time the request took.
            Assert.InRange(tournament.ExpirationTimestampMs - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 3_500_000, 3_600_000);
        }

        [Fact]
        public void OpensTheActiveArenaWithTheOwnClansPlace()
        {
            // Scene objects are built and read on the app's host thread, so every view access in
            // these tests goes through _app.Host.Run.
            var context = _app.Host.Run(() => _app.Resolve<IObservableMachineViewContext>().ViewContext);
            // Holds the request's Task; the test relies on it staying unfinished while the arena
            // is open.
            Task shown = null;
            // The request names the player's clan, the tournament and the id of the view context
            // the arena is to appear in.
            _app.Host.Run(() => shown = _app.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("BRITEVEX.ClansTournaments",
                "ShowClansTournamentsArena", new Answer(new Dictionary<string, object>
                {
                    ["ClanId"] = "clan-7", ["TournamentId"] = "t-1", ["ViewContextId"] = context.Id
                })).Task);

            // Keeps the header node so the later checks can read it directly.
            BitmapTextNode header = null;
            // Polls until the header both exists and shows the asset title. Waiting for the title,
            // not just the node, means the assets have been applied before the other texts are
            // read.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                (header = FeatureLogin.Find<BitmapTextNode>(context.View, "headerTxt")) != null && header.TextLineRenderer.Text == "Spring Cup"));
            _app.Host.Run(() =>
            {
                Assert.Equal("Clan against clan", FeatureLogin.Find<BitmapTextNode>(context.View, "descriptionTxt").TextLineRenderer.Text);
                // The floating own-clan row shows clan-7's name from the clans answer, Wolves, and
                // on the next line its rank, 4.
                Assert.Equal("Wolves", FeatureLogin.Find<BitmapTextNode>(context.View, "ItemClanNameTxt").TextLineRenderer.Text);
                Assert.Equal("4", FeatureLogin.Find<BitmapTextNode>(context.View, "placeNumTxt").TextLineRenderer.Text);
            });
            // The request is still open while the arena is on screen.
            Assert.False(shown.IsCompleted);

            // The tap is made on the host thread, like every other view access.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(context.View, "closeBtn").Tap());
            // Closing the arena is what finishes the request's task.
            FeatureLogin.WaitUntil(() => shown.IsCompleted);
        }

        [Fact]
        public void TheWallButtonClosesTheArenaAndOpensTheClanWall()
        {
            // Set from the bus subscription below and read by the final wait.
            var wallOpened = false;
            // Subscribed before the arena opens, so the wall request cannot go out unseen. The
            // handle is kept in _answers so that Dispose removes it.
            _answers.Add(_app.Resolve<IEventBusService>().SubscribeSimple("BRITEVEX.Clans", "OpenClanWall", () => wallOpened = true));
            var context = _app.Host.Run(() => _app.Resolve<IObservableMachineViewContext>().ViewContext);
            Task shown = null;
            _app.Host.Run(() => shown = _app.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("BRITEVEX.ClansTournaments",
                "ShowClansTournamentsArena", new Answer(new Dictionary<string, object>
                {
                    ["ClanId"] = "clan-7", ["TournamentId"] = "t-1", ["ViewContextId"] = context.Id
                })).Task);
            // Waits for both the wall button and the title, so the tap lands on an arena that has
            // finished loading.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(context.View, "openWallBtn") != null &&
                FeatureLogin.Find<BitmapTextNode>(context.View, "headerTxt")?.TextLineRenderer.Text == "Spring Cup"));

            // A single tap has to do two things, which the next wait checks.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(context.View, "openWallBtn").Tap());

            // Both must hold: the arena's request has finished, meaning the arena closed, and
            // "OpenClanWall" reached the clans channel.
            FeatureLogin.WaitUntil(() => shown.IsCompleted && wallOpened);
        }

        [Fact]
        public void AnotherClanTappedInTheArenaOpensItsLobbyAsAPreview()
        {
            // Clan-1's details, cycle and one member are stored before the tap, so the lobby it
            // opens has answers for its requests.
            _server.Store("clans/public/v2/clans/clan-1", "{\"clanId\":\"clan-1\",\"name\":\"Lions\",\"type\":\"PUBLIC\",\"memberCapacity\":50,\"memberCount\":1}");
            // Clan-1's cycle is given as empty: no points, rewards or users.
            _server.Store("cycle/clan-1", "{\"cycleEndTimestamp\":0,\"totalPoints\":0,\"rewards\":[],\"users\":[]}");
            // The single member is the owner, so the lobby has at least one member to show.
            _server.Store("clans/public/v2/clans/clan-1/members", "{\"clanId\":\"clan-1\",\"members\":[{\"userId\":\"5\",\"userRole\":\"Owner\",\"userInfo\":{\"userName\":\"Anna\"}}]}");
            // The lobby opens in the session's root view context and not in the arena's, so it is
            // searched for from the root view.
            var root = ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;
            var context = _app.Host.Run(() => _app.Resolve<IObservableMachineViewContext>().ViewContext);
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("BRITEVEX.ClansTournaments",
                "ShowClansTournamentsArena", new Answer(new Dictionary<string, object>
                {
                    ["ClanId"] = "clan-7", ["TournamentId"] = "t-1", ["ViewContextId"] = context.Id
                })));
            ButtonNode first = null;
            // place_1 is the container of the first place, and the search for clanBtn is made
            // inside it, so the tap goes to the rank 1 clan and not to the player's own clan.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(context.View, "headerTxt")?.TextLineRenderer.Text == "Spring Cup" &&
                (first = FeatureLogin.Find<ButtonNode>(FeatureLogin.Find<ContainerNode>(context.View, "place_1"), "clanBtn")) != null));

            // The player taps the first place's clan, the Lions.
            _app.Host.Run(() => first.Tap());

            ClanLobbyContent lobby = null;
            // First the lobby content has to exist anywhere under the root view.
            FeatureLogin.WaitUntil(() => (lobby = _app.Host.Run(() => FeatureLogin.Find<ClanLobbyContent>(root))) != null);
            // Then its name text has to become Lions. That shows the lobby loaded clan-1, the
            // tapped clan, and not the player's clan-7.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => lobby._nameTxt.TextLineRenderer.Text) == "Lions");
        }

        [Fact]
        public void TheMachineWidgetShowsTheClansRankAndFollowsItsChanges()
        {
            // The widget reads this short info, and its rank 4 is the first place it shows.
            _server.Store("clans_tournaments/clan/clan-7/tournaments/shortInfo",
                "[{\"tournamentId\":\"t-1\",\"tournamentEndsInMillis\":3600000,\"assetId\":\"t-assets\",\"rank\":4}]");
            // Records each registration and unregistration that the widget system makes for this
            // request.
            var registrator = new Registrator();
            // The machine's view context, which is passed into the widget request.
            var machine = _app.Host.Run(() => _app.Resolve<IObservableMachineViewContext>().ViewContext);
            // The widget request is published only once the tournaments' root controller is in the
            // orchestrator.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("ClansTournamentsRootController")) != null);

            // Asks on the "Widgets" channel for only the tournaments' machine widget on the main
            // flow, with the registrator as the place to put it.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("Widgets", "GetWidgetContent",
                new GetWidgetRequest(machine, registrator, new[] { WidgetType.ClansTournamentsMachineWidget }, WidgetFlow.MAIN, 42)));

            // Polls the registrator, which the widget system fills once the widget is built.
            FeatureLogin.WaitUntil(() => registrator.Registered.Count > 0);
            // Exactly one registration is expected, and its view has to be the tournaments'
            // machine widget.
            var widget = Assert.IsType<ClansTournamentsMachineWidgetView>(registrator.Registered.Single().View);
            // The widget starts with the short info's rank.
            Assert.Equal("4", _app.Host.Run(() => widget._placeNumTxt.TextLineRenderer.Text));

            // The clan climbs in the tournament: the server pushes its new rank.
            _server.Push("messaging", "{\"id\":\"m-1\",\"type\":\"clans.tournaments.rank.changed\",\"payload\":" +
                "{\"tournamentId\":\"t-1\",\"clansGroupId\":\"g-1\",\"clanId\":\"clan-7\",\"rank\":2}}");
            // The shown place changes from 4 to the rank of 2 carried by the pushed message.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => widget._placeNumTxt.TextLineRenderer.Text) == "2");

            // The player left the clan: the widget leaves the machine.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().SerializeAndPublish("BRITEVEX.Clans", "UserLeftClan", new Answer(new Dictionary<string, object> { ["ClanId"] = "clan-7" })));
            // Leaving clan-7 makes the widget unregister exactly once.
            FeatureLogin.WaitUntil(() => registrator.Unregistered.Count == 1);
        }

        [Fact]
        public void AMachineWidgetReleasedByItsMachineLeavesItAndTheNextAskGetsANewOne()
        {
            // The same short info as in the widget test, so there is a rank for the widget to
            // show.
            _server.Store("clans_tournaments/clan/clan-7/tournaments/shortInfo",
                "[{\"tournamentId\":\"t-1\",\"tournamentEndsInMillis\":3600000,\"assetId\":\"t-assets\",\"rank\":4}]");
            var registrator = new Registrator();
            // The bus is kept in a variable because the same request is published twice.
            var bus = _app.Resolve<IEventBusService>();
            // The request object is built once on the host thread and published twice, so the
            // second ask is the same as the first.
            var ask = _app.Host.Run(() => new GetWidgetRequest(_app.Resolve<IObservableMachineViewContext>().ViewContext, registrator,
                new[] { WidgetType.ClansTournamentsMachineWidget }, WidgetFlow.MAIN, 42));
            // As before, nothing is published until the tournaments' root controller exists.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("ClansTournamentsRootController")) != null);
            // The first ask.
            _app.Host.Run(() => bus.Publish("Widgets", "GetWidgetContent", ask));
            // The first ask has to register exactly one widget.
            FeatureLogin.WaitUntil(() => registrator.Registered.Count == 1);

            // Tells the widget system that the widget content was released.
            _app.Host.Run(() => bus.PublishSimple("Widgets", "WidgetContentReleased"));

            // The release has to unregister the first widget.
            FeatureLogin.WaitUntil(() => registrator.Unregistered.Count == 1);
            // The same request again, after the release.
            _app.Host.Run(() => bus.Publish("Widgets", "GetWidgetContent", ask));
            // A count of 2 shows the second ask registered again instead of being ignored after
            // the release.
            FeatureLogin.WaitUntil(() => registrator.Registered.Count == 2);
        }

        [Fact]
        public async Task TheClanLobbyGetsABannerOfTheRunningTournamentWithTheClansPlaceWhoseTapOpensTheArena()
        {
            // The short info gives the banner its tournament and rank.
            _server.Store("clans_tournaments/clan/clan-7/tournaments/shortInfo",
                "[{\"tournamentId\":\"t-1\",\"tournamentEndsInMillis\":3600000,\"assetId\":\"t-assets\",\"rank\":4}]");
            // Clan-7's public details.
            _server.Store("clans/public/v2/clans/clan-7", "{\"clanId\":\"clan-7\",\"name\":\"Wolves\",\"avatarId\":\"logo-clan-7\",\"type\":\"PUBLIC\"}");
            // The clan lobby asks every banner provider of the session, as its banners controller does.
            var provider = _session.Resolve<IEnumerable<IClanBannersProvider>>().OfType<ClanTournamentBannersProvider>().Single();

            // GetBanners builds views, so it is started on the host thread; Host.Run hands back
            // its task, which is awaited here.
            var banners = await _app.Host.Run(() => provider.GetBanners("clan-7", CancellationToken.None));

            // One banner is expected, and its content has to be the tournament banner view.
            var banner = Assert.IsType<ClanTournamentBannerView>(Assert.Single(banners).Content);
            _app.Host.Run(() =>
            {
                // Title from the tournament assets' ArenaTitle.
                Assert.Equal("Spring Cup", banner._titleTxt.TextBlockRenderer.Text);
                // Position from the short info's rank, 4.
                Assert.Equal("4", banner._positionTxt.TextRenderer.Text);
            });

            // The player taps the banner in the clan lobby: the banners controller hands it to the tournaments' click action.
            var context = _app.Host.Run(() => _app.Resolve<IObservableMachineViewContext>().ViewContext);
            // BannersHolder plays the clan lobby's banners controller. It is given the machine
            // context and added to the orchestrator, so the click action gets a live controller
            // whose context the arena then shows in.
            var lobby = new BannersHolder();
            _app.Host.Run(() =>
            {
                lobby.SetViewContext(context);
                _app.Resolve<ModulesOrchestrator>().AddController(lobby);
            });
            // The click command is picked by the banner's FeatureId; Single fails if none or more
            // than one matches.
            var click = _session.Resolve<IEnumerable<IClanBannerClickActionCommand>>().Single(c => c.FeatureId == banners[0].FeatureId);
            Task clicked = null;
            // Execute's task, like the arena request, has to stay open while the arena is shown.
            _app.Host.Run(() => clicked = click.Execute(lobby, "clan-7", banners[0].DataModel));

            // The arena appears in the context the holder was given.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(context.View, "headerTxt")?.TextLineRenderer.Text == "Spring Cup"));
            // The click's task is still open while the arena is on screen.
            Assert.False(clicked.IsCompleted);
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(context.View, "closeBtn").Tap());
            // Closing the arena finishes the click's task.
            FeatureLogin.WaitUntil(() => clicked.IsCompleted);
        }

        /// <summary>
        /// A controller with empty lifecycle steps. It only holds a view context and takes part in
        /// the orchestrator for the banner click.
        /// </summary>
        private sealed class BannersHolder : SF.Common.Controllers.Infra.ControllerBase
        {
            protected override void OnInitialize()
            {
            }

            protected override void OnStart()
            {
            }

            protected override void OnStop()
            {
            }
        }

        [Fact]
        public void AWonTournamentShowsTheWinPopupWhoseCollectButtonCollectsTheReward()
        {
            // The player is in the lobby (in a machine, the popup waits until the slot has nothing going on).
            var lobby = _app.Host.Run(() =>
            {
                // The state is written through the concrete ObservableViewContext, while the view
                // is read through its interface.
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            // The win message is pushed only once the tournaments' root controller exists.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("ClansTournamentsRootController")) != null);
            // The collect answer is stored before the win arrives. It is a plain null body,
            // checked only by counting requests to it.
            _server.Store("clans_tournaments/group/g-1/collect", "null");
            // The clans server answers the clan asked for.
            _server.Enqueue("clans/public/v2/clans", 200, "{\"clans\":[{\"clanId\":\"clan-7\",\"name\":\"Wolves\",\"avatarId\":\"logo-clan-7\",\"type\":\"PUBLIC\"}]}");

            // The win names clan-7 and group g-1, and the group id is what forms the collect path
            // that the checks below count.
            _server.Push("messaging", "{\"id\":\"w-1\",\"type\":\"clans.tournaments.win\",\"payload\":{\"rank\":1,\"bundleId\":\"b-1\"," +
                "\"coinsAmount\":50000,\"assetId\":\"t-assets\",\"rewardId\":\"r-1\",\"tournamentId\":\"t-1\",\"clansGroupId\":\"g-1\",\"clanId\":\"clan-7\"}}");

            BitmapTextNode clanName = null;
            // Waits for the popup's clan name, which comes from the one-shot clans answer enqueued
            // above.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (clanName = FeatureLogin.Find<BitmapTextNode>(lobby.View, "clanNameTxt")) != null));
            // The name shown has to be Wolves, the clan in that enqueued answer.
            Assert.Equal("Wolves", _app.Host.Run(() => clanName.TextLineRenderer.Text));
            // Showing the popup collects nothing; only the tap does.
            Assert.Empty(_server.RequestsTo("clans_tournaments/group/g-1/collect"));

            // The tap on the popup's collect button.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(lobby.View, "collectBtn").Tap());

            // The tap sends exactly one collect request.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans_tournaments/group/g-1/collect").Count == 1);
            // After it the popup closes, and with it its button.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(lobby.View, "collectBtn")) == null);
        }

        /// <summary>A tournament win pushed while the machine's reels spin waits: its popup shows once the slot tells it is idle.</summary>
        [Fact]
        public void AWonTournamentPushedWhileTheMachineSpinsShowsItsPopupOnceTheSlotIsIdle()
        {
            // InGame puts the popup under the slot's activities, unlike the Lobby state used in
            // the other win tests.
            var machine = _app.Host.Run(() =>
            {
                // Sets the application state to InGame for this test.
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.InGame;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            // As in the other win tests, the push waits for the root controller.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("ClansTournamentsRootController")) != null);
            _server.Enqueue("clans/public/v2/clans", 200, "{\"clans\":[{\"clanId\":\"clan-7\",\"name\":\"Wolves\",\"avatarId\":\"logo-clan-7\",\"type\":\"PUBLIC\"}]}");
            // As the slot's activity component tells a spin, and then its reels stopped.
            void SlotActivities(bool reelsStopped) => _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities",
                "SlotActivitiesUpdated", new BRITEVEX.EventBusExtensions.Slots.SlotActivityContext(false, false, false, false, !reelsStopped, false, reelsStopped)));

            // With reelsStopped false the context's fifth flag is set and its seventh clear;
            // passing true swaps the two.
            SlotActivities(reelsStopped: false);
            // A win pushed during the spin.
            _server.Push("messaging", "{\"id\":\"w-3\",\"type\":\"clans.tournaments.win\",\"payload\":{\"rank\":1,\"bundleId\":\"b-1\"," +
                "\"coinsAmount\":50000,\"assetId\":\"t-assets\",\"rewardId\":\"r-3\",\"tournamentId\":\"t-1\",\"clansGroupId\":\"g-1\",\"clanId\":\"clan-7\"}}");
            // Two seconds gives a popup that is not held back time to appear, so its absence on
            // the next line shows that it waits.
            System.Threading.Thread.Sleep(2000);
            // No collect button is on the machine view yet.
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ButtonNode>(machine.View, "collectBtn")));

            // The reels-stopped update ends the wait.
            SlotActivities(reelsStopped: true);

            // The popup then shows, with Wolves from the enqueued clans answer.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(machine.View, "clanNameTxt")?.TextLineRenderer.Text) == "Wolves");
        }

        [Fact]
        public void AWonTournamentsRewardWhoseCollectFailsShowsTheErrorPopupThenClosesTheWinPopup()
        {
            var lobby = _app.Host.Run(() =>
            {
                // The Lobby state lets the popup show as soon as the win arrives.
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            // The push waits for the tournaments' root controller.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("ClansTournamentsRootController")) != null);
            // The tournaments server has nothing for the collect (it answers 404).
            _server.Enqueue("clans/public/v2/clans", 200, "{\"clans\":[{\"clanId\":\"clan-7\",\"name\":\"Wolves\",\"avatarId\":\"logo-clan-7\",\"type\":\"PUBLIC\"}]}");
            // A win for group g-1 whose collect, unlike the earlier test, has no stored answer.
            _server.Push("messaging", "{\"id\":\"w-2\",\"type\":\"clans.tournaments.win\",\"payload\":{\"rank\":1,\"bundleId\":\"b-1\"," +
                "\"coinsAmount\":50000,\"assetId\":\"t-assets\",\"rewardId\":\"r-1\",\"tournamentId\":\"t-1\",\"clansGroupId\":\"g-1\",\"clanId\":\"clan-7\"}}");
            ButtonNode collect = null;
            // Keeps the popup's collect button for the tap.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (collect = FeatureLogin.Find<ButtonNode>(lobby.View, "collectBtn")) != null));

            // The tap on the collect button.
            _app.Host.Run(() => collect.Tap());

            GenericErrorPopup error = null;
            // The failed collect brings up the generic error popup, searched for anywhere under
            // the lobby view.
            FeatureLogin.WaitUntil(() => (error = _app.Host.Run(() => FeatureLogin.Find<GenericErrorPopup>(lobby.View))) != null);
            // The collect request was sent before the error showed.
            Assert.NotEmpty(_server.RequestsTo("clans_tournaments/group/g-1/collect"));
            // The win popup stays open behind the error until the error is dismissed.
            Assert.NotNull(_app.Host.Run(() => FeatureLogin.Find<ButtonNode>(lobby.View, "collectBtn")));
            // The error popup is dismissed with its own ok button.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(error, "btn_ok").Tap());
            // Dismissing the error closes the win popup too.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(lobby.View, "collectBtn")) == null);
        }

        [Fact]
        public void AWinPopupOpenWhenAMachineOpensIsTakenDownUncollectedAndTheGameGoesOn()
        {
            // The tournaments' presentation is made again for the machine: the open win popup ends with it, its reward not collected.
            var lobby = _app.Host.Run(() =>
            {
                // The popup has to be open in the lobby before the machine opens.
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            // The push waits for the tournaments' root controller.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("ClansTournamentsRootController")) != null);
            // The enqueued clans answer gives the popup its clan name.
            _server.Enqueue("clans/public/v2/clans", 200, "{\"clans\":[{\"clanId\":\"clan-7\",\"name\":\"Wolves\",\"avatarId\":\"logo-clan-7\",\"type\":\"PUBLIC\"}]}");
            // A win pushed while the player is in the lobby.
            _server.Push("messaging", "{\"id\":\"w-4\",\"type\":\"clans.tournaments.win\",\"payload\":{\"rank\":1,\"bundleId\":\"b-1\"," +
                "\"coinsAmount\":50000,\"assetId\":\"t-assets\",\"rewardId\":\"r-4\",\"tournamentId\":\"t-1\",\"clansGroupId\":\"g-1\",\"clanId\":\"clan-7\"}}");
            // The win popup is open.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(lobby.View, "collectBtn")) != null);

            // Switching to InGame while the popup is open is the move under test.
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.InGame);

            // The popup is taken down without a tap.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(lobby.View, "collectBtn")) == null);
            // The game goes on in the same session (a failure escaping to the game's frame restarts the game).
            System.Threading.Thread.Sleep(500);
            // The root controller still being in the session after the pause shows the session
            // went on.
            Assert.NotNull(_app.Host.Run(() => _session.Resolve<ModulesOrchestrator>().GetByTag("ClansTournamentsRootController")));
            // Taking the popup down collects nothing.
            Assert.Empty(_server.RequestsTo("clans_tournaments/group/g-1/collect"));
        }

        [Fact]
        public void AnArenaOpenedOnAnUncollectedRewardWithoutACustomPrizeImageShowsTheWinPopupWithTheBundlesSkuImage()
        {
            // The clan's tournament comes with its reward still to collect, whose assets give no custom prize picture:
            // the popup shows the clans' picture of the reward bundle's SKU instead.
            _server.Store("clans_tournaments/clan/clan-7/tournaments", "[{\"tournamentId\":\"t-1\",\"tournamentEndsInMillis\":0," +
                "\"assetId\":\"t-assets\",\"clansGroupId\":\"g-1\",\"participants\":[{\"clanId\":\"clan-7\",\"rank\":1,\"progress\":1500}]," +
                "\"rewards\":[{\"rank\":1,\"coinsAmount\":50000}],\"availableReward\":{\"rank\":1,\"bundleId\":\"b-1\"," +
                "\"coinsAmount\":50000,\"assetId\":\"win-assets\",\"rewardId\":\"r-1\"}}]");
            // The reward bundle holds one SKU unit with skuId "0", the id that the clans' skuImage
            // pack maps to the coins picture.
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"Win\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":50000}}]}]");
            // The arena is opened in the machine's view context.
            var context = _app.Host.Run(() => _app.Resolve<IObservableMachineViewContext>().ViewContext);

            // This test does not keep the request's task.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("BRITEVEX.ClansTournaments",
                "ShowClansTournamentsArena", new Answer(new Dictionary<string, object>
                {
                    ["ClanId"] = "clan-7", ["TournamentId"] = "t-1", ["ViewContextId"] = context.Id
                })));

            BoundsLayoutElementNode reward = null;
            // The extra reward item is found first, and then its image has to carry the SKU
            // picture from the clans' pack.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (reward = FeatureLogin.Find<BoundsLayoutElementNode>(context.View, "additionalRewardItem")) != null &&
                FeatureLogin.Find<WebImageNode>(reward)?.Url == "http://cdn/coins-reward.png"));
            _app.Host.Run(() =>
            {
                // With no custom prize picture in the reward's assets, the dynamic reward image is
                // left without a URL.
                Assert.True(string.IsNullOrEmpty(FeatureLogin.Find<WebImageNode>(FeatureLogin.Find<BoundsLayoutElementNode>(context.View, "DynamicReward")).Url));
                // The popup's clan name is Wolves.
                Assert.Equal("Wolves", FeatureLogin.Find<BitmapTextNode>(context.View, "clanNameTxt").TextLineRenderer.Text);
            });
        }

        [Fact]
        public void AnEndedTournamentsArenaShowsTheClansPlaceWithItsMembersAvatarsUntilItIsClosed()
        {
            // The tournament is over and the clan has no reward left to collect.
            _server.Store("clans_tournaments/clan/clan-7/tournaments", "[{\"tournamentId\":\"t-1\",\"tournamentEndsInMillis\":0," +
                "\"assetId\":\"t-assets\",\"clansGroupId\":\"g-1\",\"participants\":[{\"clanId\":\"clan-1\",\"rank\":1,\"progress\":1500}," +
                "{\"clanId\":\"clan-7\",\"rank\":4,\"progress\":420}],\"rewards\":[]}]");
            // The clan's members, which the clans feature reads from the clan's compact summary (the Ways segment, read
            // again from the server as the sign-in reads it) for "BRITEVEX.Clans"/"GetCurrentClanInfo".
            _server.Store("clan", "{\"clanId\":\"clan-7\",\"name\":\"Wolves\",\"avatarId\":\"logo-clan-7\",\"members\":[{\"userId\":7},{\"userId\":5}]}");
            // Clan-7's members with their photo URLs: user 7 first, then user 5.
            _server.Store("clans/public/v2/clans/clan-7/members", "{\"clanId\":\"clan-7\",\"members\":[" +
                "{\"userId\":\"7\",\"userRole\":\"Member\",\"userInfo\":{\"userName\":\"Me\",\"photoUrl\":\"http://social/7.png\"}}," +
                "{\"userId\":\"5\",\"userRole\":\"Owner\",\"userInfo\":{\"userName\":\"Anna\",\"photoUrl\":\"http://social/5.png\"}}]}");
            // The new features answer adds Ways to the segment ids, so the clan summary stored
            // above becomes part of the player's features.
            _server.Store("game_features/v2", new JObject
            {
                ["segmentIds"] = new JArray((int)GameFeature.ClanTournaments, (int)GameFeature.Clans, (int)GameFeature.Ways),
                ["featureIds"] = new JArray(GameFeatureString.ClanTournaments.Id)
            }.ToString());
            // Fetches and saves the game features again, blocking until done, so the session has
            // the Ways segment before the arena is requested.
            new TaskResultNodeChain(_session.Resolve<GetGameFeaturesExtender>(), _session.Resolve<SaveGameFeaturesExtender>()).Execute().GetAwaiter().GetResult();
            // The machine's view context, in which the arena is requested.
            var context = _app.Host.Run(() => _app.Resolve<IObservableMachineViewContext>().ViewContext);
            Task shown = null;

            // The request's Task, which has to stay open until the ended arena is closed.
            _app.Host.Run(() => shown = _app.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("BRITEVEX.ClansTournaments",
                "ShowClansTournamentsArena", new Answer(new Dictionary<string, object>
                {
                    ["ClanId"] = "clan-7", ["TournamentId"] = "t-1", ["ViewContextId"] = context.Id
                })).Task);

            ClansTournamentsEndedArenaView ended = null;
            // An ended tournament brings up the ended-arena view instead of the active arena, and
            // it is searched for anywhere under the context view.
            FeatureLogin.WaitUntil(() => (ended = _app.Host.Run(() => FeatureLogin.Find<ClansTournamentsEndedArenaView>(context.View))) != null);
            _app.Host.Run(() =>
            {
                // The ended view shows the clan's name.
                Assert.Equal("Wolves", FeatureLogin.Find<BitmapTextNode>(ended, "clanNameTxt").TextLineRenderer.Text);
                // It shows the clan's place, rank 4.
                Assert.Equal("4", FeatureLogin.Find<BitmapTextNode>(ended, "placeNumTxt").TextLineRenderer.Text);
                // The members' avatars, one on each side of the podium.
                Assert.Equal("http://social/7.png", FeatureLogin.Find<WebImageNode>(FeatureLogin.Find<ContainerNode>(ended, "portraitLeftHolder")).Url);
                // User 5's photo is in the right holder, matching the order of the stored members.
                Assert.Equal("http://social/5.png", FeatureLogin.Find<WebImageNode>(FeatureLogin.Find<ContainerNode>(ended, "portraitRightHolder")).Url);
            });
            // The request is still open while the ended view is on screen.
            Assert.False(shown.IsCompleted);

            // The ended view's own close button.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(ended, "closeBtn").Tap());
            // Closing the ended view finishes the request.
            FeatureLogin.WaitUntil(() => shown.IsCompleted);
        }

        /// <summary>
        /// Collects widget registrations. ConcurrentQueue lets the test thread read the counts
        /// while the host thread adds to them.
        /// </summary>
        private sealed class Registrator : IWidgetRegistrator
        {
            /// <summary>
            /// Keeps each registered view with its model, in the order they arrive.
            /// </summary>
            public ConcurrentQueue<(object View, WidgetModelBase Model)> Registered { get; } = new ConcurrentQueue<(object, WidgetModelBase)>();
            /// <summary>
            /// Keeps each unregistered model.
            /// </summary>
            public ConcurrentQueue<WidgetModelBase> Unregistered { get; } = new ConcurrentQueue<WidgetModelBase>();

            /// <summary>
            /// Stores the view and model as they are; the generic constraints come from
            /// IWidgetRegistrator.
            /// </summary>
            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel> =>
                Registered.Enqueue((view, model));

            /// <summary>
            /// Only the model is recorded, which is all the tests count.
            /// </summary>
            public void UnregisterWidget(WidgetModelBase model) => Unregistered.Enqueue(model);
        }

        private sealed class AnyArg : IFastDeserializable
        {
            public void Deserialize(IDictionary<string, object> data)
            {
            }
        }

        /// <summary>
        /// Carries a ready dictionary as a bus payload; Serialize returns the same dictionary that
        /// was passed in.
        /// </summary>
        private sealed class Answer : IFastSerializable
        {
            /// <summary>
            /// The dictionary given to the constructor.
            /// </summary>
            private readonly IDictionary<string, object> _data;

            public Answer(IDictionary<string, object> data) => _data = data;

            public IDictionary<string, object> Serialize() => _data;
        }

        public void Dispose()
        {
            // Subscriptions go first, then the session on the host thread, then the app and the
            // server it talked to, and last the environment and the folder.
            _answers.ForEach(a => a.Dispose());
            // The session is disposed on the host thread, like every other access to the app.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            // Clears the content root setting so the next app does not start with it.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // Clears the server URL setting.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Only an IOException is swallowed, so a folder that cannot be deleted is left behind
            // instead of failing the cleanup.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
