/*
 * Drives the clan arena end to end inside a started app that is signed in through FeatureLogin,
 * with the network answers it needs served by _server. Each test stores or queues the JSON a path
 * should return, opens one part of the arena (the welcome, search, clan lobby, wall, chest or
 * challenge popups), taps buttons by id, and then checks the node tree and the requests _server
 * recorded. Work on scene nodes goes through _app.Host.Run, while the test thread polls with
 * FeatureLogin.WaitUntil until the app has caught up. Helpers such as StoreClan, OpenArenaWelcome,
 * OpenClanLobby and OpenWallWith read instance fields (_myRole, _cycle, _barItems, _clansArt,
 * _moreMembers), so a test sets those before calling them. Dispose tears down each instance's app,
 * server and folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Interfaces.Command;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.Arena.ClanCreating.View;
using BRITEVEX.Clans.Arena.Chests.ClanEligibility.UI;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.UI;
using BRITEVEX.Clans.Arena.Chests.RewardPage.UI;
using BRITEVEX.Clans.Arena.Chests.ClanLobby.View;
using BRITEVEX.Clans.Arena.Challenges.Arena.View;
using BRITEVEX.Clans.Arena.Navigation.View.Buttons;
using BRITEVEX.Clans.Arena.Questions.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Wall.Challenge.UI;
using Android.Content;
using BRITEVEX.Clans.Arena.Commands.Params;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Clans.Arena.ClanSearching.View;
using BRITEVEX.Clans.Arena.Contracts;
using BRITEVEX.Clans.Arena.Lobby.View;
using BRITEVEX.Clans.Arena.Lobby.View.KickOutPopup;
using BRITEVEX.Clans.Arena.Lobby.View.LeaveClanPopup;
using BRITEVEX.Clans.Arena.Lobby.View.UserList;
using BRITEVEX.Clans.Arena.Messages.View;
using BRITEVEX.Clans.Arena.Navigation.View;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.Main.UI;
using BRITEVEX.Wall.Main.UI.ContextMenu;
using BRITEVEX.Wall.Tournament.UI;
using Monosyne.Events;
using EventBus.Extensions;
using BRITEVEX.Clans.Arena.Welcome.View;
using BRITEVEX.Clans.Arena.JoinInvite.View;
using BRITEVEX.Clans.API.InviteJoin;
using BRITEVEX.Clans.Arena.Tutorial.View;
using BRITEVEX.Clans.Arena.View.JoinClanErrorPopup;
using BRITEVEX.Orchestrator.Registration;
using DynamicConfig;
using EventBus;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 123/Clans in the signed-in program: the clan arena opened from the lobby reads the player's clans from the clans
    /// server (the server stand-in) and, for a player in no clan, shows the welcome popup; from it the player finds
    /// clans, quick-joins one or creates one, each through the clans server.
    /// </summary>
    [Collection("App")]
    public sealed class ClansArenaTests : IDisposable
    {
        /// <summary>
        /// A content folder for this instance only: the "N" format gives the Guid as 32 hex digits
        /// with no hyphens. Because xUnit builds a new class instance for each test, no two tests
        /// share a folder. Dispose removes it recursively.
        /// </summary>
        private readonly string _content = Path.Combine(Path.GetTempPath(), "clans-arena-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The server is started per instance. Its BaseUrl feeds both the app's server setting and
        /// the wall server path, so all requests the tests assert on land in this one recorder.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        /// <summary>
        /// The settings go into process environment variables before TestApp.Start, so they are in
        /// place when the app starts. Environment variables are shared by the whole process, and
        /// the class is in the xUnit "App" collection, whose tests run one at a time, so one test's
        /// values do not mix with another's.
        /// </summary>
        public ClansArenaTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _content);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The logo asset id is set after the app starts. Every StoreClan call and the tutorial
            // test put their art under this same "clans-art" id in the stored "assets" answer.
            _app.Resolve<DynamicConfigStore>().Set("clans:logo_assets_id", "clans-art");
            // The wall server path sits under the same base URL plus "wall/", so a wall read shows
            // up in _server as "wall/messages", as OpenWallWith stores it and the wall tests
            // assert.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:wall_server_path", _server.BaseUrl + "wall/");
            // The clans, wall and clan tournaments features on, so their roots run in the session (the wall button of another
            // feature, the wall, the tournament arena a wall post opens).
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Clans, GameFeature.Wall, GameFeature.ClanTournaments },
                GameFeatureString.ClanTournaments).GetAwaiter().GetResult();
        }

        /// <summary>
        /// A minimal controller whose only job is to open the clan arena when it starts.
        /// OpenArenaWelcome and OpenClanLobby add it to the lobby's orchestrator, so the arena
        /// opens as if the lobby itself asked for it.
        /// </summary>
        private sealed class ArenaOpener : ControllerBase
        {
            /// <summary>
            /// Resolved from the signed-in session scope, not from the app scope, so the command it
            /// gives belongs to the session where the clans feature runs.
            /// </summary>
            private readonly ICommandFactory _commandFactory;

            public ArenaOpener(ICommandFactory commandFactory)
            {
                _commandFactory = commandFactory;
            }

            /// <summary>
            /// Nothing is prepared here. The controller holds no views of its own and only starts
            /// the command.
            /// </summary>
            protected override void OnInitialize()
            {
            }

            /// <summary>
            /// Passes itself as the command's parent. The arena then runs under this controller,
            /// and its popups show in the view context the caller gave before adding it.
            /// </summary>
            protected override void OnStart()
            {
                _commandFactory.Get<IOpenClanArenaCommand>().Execute(this);
            }

            /// <summary>
            /// Nothing to stop. The arena's own controllers handle their teardown.
            /// </summary>
            protected override void OnStop()
            {
            }
        }

        /// <summary>
        /// Opens the clan arena from the lobby for a player in no clan (who asked to join the clans given), and gives the
        /// welcome popup shown.
        /// </summary>
        private ClanWelcomePopup OpenArenaWelcome(string requestedClanIds = "")
        {
            // The requested ids are spliced raw into a JSON array, so a caller passes them already
            // quoted. For example, "\"clan-2\"" gives {"requestedClanIds":["clan-2"]}, and the
            // default empty string gives []. The answer has no myClan, so the player is in no
            // clan. A stored answer replaces any earlier one for the same path, which is why tests
            // that stored it before still end up with this one.
            _server.Store("clans/public/v2/users/me/clans", "{\"requestedClanIds\":[" + requestedClanIds + "]}");
            var lobby = _session.Resolve<IModulesOrchestrator>();
            // _root is set before the opener is added, so that the waits below and later Tap calls
            // search the lobby's view, where the arena's popups appear.
            _root = ((ViewContext)lobby.RootViewContext).View;
            // The controller is built and added on the game thread through Host.Run, like all
            // other scene work in this class.
            _app.Host.Run(() =>
            {
                var opener = new ArenaOpener(_session.Resolve<ICommandFactory>());
                // The view context is set before AddController, so the command started from
                // OnStart has the lobby's view to show the arena in.
                opener.SetViewContext(lobby.RootViewContext);
                lobby.AddController(opener);
            });

            ClanWelcomePopup welcome = null;
            // WaitUntil polls the lambda. The assignment inside it keeps the last popup found, so
            // once the predicate turns true, welcome holds the shown popup and not null.
            FeatureLogin.WaitUntil(() => (welcome = _app.Host.Run(() => FeatureLogin.Find<ClanWelcomePopup>(_root))) != null);
            return welcome;
        }

        /// <summary>The lobby's view, where the arena's popups show.</summary>
        private AbstractNode _root;

        /// <summary>
        /// Waits until a button with this id exists under the node, then looks it up again in a
        /// second Host.Run to tap it, because the first lookup only served the wait. The button may
        /// appear some time after its popup does.
        /// </summary>
        private void Tap(AbstractNode under, string buttonId)
        {
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(under, buttonId)) != null);
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(under, buttonId).Tap());
        }

        [Fact]
        public void APlayerInNoClanIsWelcomed()
        {
            // Opening the welcome waits for the popup. The assert below then proves that the
            // player's clans were read from the server on the way there.
            OpenArenaWelcome();

            Assert.NotEmpty(_server.RequestsTo("clans/public/v2/users/me/clans"));
        }

        [Fact]
        public void ARejectedJoinRequestPushedByTheServerIsShownAndConfirmed()
        {
            // The confirm path gets a stored answer, so the confirm the popup sends on close has a
            // reply to read.
            _server.Store("user/confirmMessage/m-1", "null");
            _server.Store("clans/public/v2/users/me/clans", "{\"requestedClanIds\":[]}");
            OpenArenaWelcome();

            // The message is pushed on the "messaging" channel. Its payload carries uniqueId m-1,
            // which the confirm request path repeats, and the REJECTED status, which selects the
            // status message popup.
            _server.Push("messaging", "{\"id\":\"s-1\",\"type\":\"clans-service.joinPrivateClan\",\"payload\":{\"uniqueId\":\"m-1\"," +
                "\"clanId\":\"clan-2\",\"userClanStatus\":\"REJECTED\",\"clanName\":\"Tigers\",\"avatarId\":\"logo-2\"}}");

            ClanStatusMessagePopup notice = null;
            FeatureLogin.WaitUntil(() => (notice = _app.Host.Run(() => FeatureLogin.Find<ClanStatusMessagePopup>(_root))) != null);
            Assert.Equal("Tigers", _app.Host.Run(() => notice._clanName.TextRenderer.Text));
            // The count of status reads is taken before closing, so the later wait can tell a
            // fresh read apart from the reads made while opening.
            var statusReads = _server.RequestsTo("clans/public/v2/users/me/clans").Count;
            _app.Host.Run(() => notice._closeBtn.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("user/confirmMessage/m-1").Count == 1);
            // A rejection reads the player's clan statuses again; the test ends only once that read is answered.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/users/me/clans").Count > statusReads);
            // Waiting here for one more status read to finish keeps it from outliving the session,
            // which Dispose tears down. Wait returns false after ten seconds, which fails the
            // assert instead of hanging.
            Assert.True(_session.Resolve<IClansUpdateService>().GetUserClanStatuses().Wait(TimeSpan.FromSeconds(10)));
        }

        /// <summary>A read of the player's clans that the clans server failed (500) is asked again by the next read, which gives the clan the server then answers.</summary>
        [Fact]
        public void AFailedReadOfThePlayersClansIsAskedAgainByTheNextRead()
        {
            // The service comes from the session scope, the same instance the arena uses.
            var clans = _session.Resolve<IClansUpdateService>();
            // Only one 500 is queued. The next read of this path then falls back to the stored
            // answer set below, which is what lets the second call succeed.
            _server.Enqueue("clans/public/v2/users/me/clans", 500);
            // RefreshUserClanStatuses is started on the game thread. Its task is handed back and
            // waited on from the test thread with a timeout.
            var failed = _app.Host.Run(() => clans.RefreshUserClanStatuses());
            Assert.True(failed.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(BRITEVEX.Clans.API.Model.ExecutionResult.Error, failed.Result);
            // After the failure the server answers with a clan, so IsInClan can only be true if
            // GetUserClanStatuses asked the server again instead of keeping the failed result.
            _server.Store("clans/public/v2/users/me/clans", "{\"myClan\":{\"clanId\":\"clan-7\",\"role\":\"MEMBER\"}}");

            var read = _app.Host.Run(() => clans.GetUserClanStatuses());

            Assert.True(read.Wait(TimeSpan.FromSeconds(10)));
            Assert.True(read.Result.IsInClan());
        }

        /// <summary>
        /// A removal from the clan pushed by the server ("KICKED") tells at once that the player left the clan
        /// ("BRITEVEX.Clans"/"UserLeftClan"), then shows its own notice, the kicked-out popup, which is confirmed once closed.
        /// </summary>
        [Fact]
        public void ARemovalFromTheClanPushedByTheServerTellsThePlayerLeftItAndShowsTheKickedOutNotice()
        {
            string left = null;
            // With using var, the subscription lasts to the end of the test. The handler keeps the
            // ClanId of the UserLeftClan message, so left stays null unless that message arrives.
            using var subscription = _app.Resolve<IEventBusService>().SubscribeDeserializableData<UserLeftClanDto>(
                "BRITEVEX.Clans", "UserLeftClan", dto => left = dto.ClanId);
            _server.Store("user/confirmMessage/m-3", "null");
            _server.Store("clans/public/v2/users/me/clans", "{\"requestedClanIds\":[]}");
            OpenArenaWelcome();

            _server.Push("messaging", "{\"id\":\"s-3\",\"type\":\"clans-service.joinPrivateClan\",\"payload\":{\"uniqueId\":\"m-3\"," +
                "\"clanId\":\"clan-2\",\"userClanStatus\":\"KICKED\",\"clanName\":\"Tigers\",\"avatarId\":\"logo-2\"}}");

            ClanKickedOutPopup notice = null;
            FeatureLogin.WaitUntil(() => (notice = _app.Host.Run(() => FeatureLogin.Find<ClanKickedOutPopup>(_root))) != null);
            // Checked right after the popup is found. The leave message must already have come by
            // the time the kicked-out popup shows.
            Assert.Equal("clan-2", left);
            // No status message popup alongside it. KICKED takes the kicked-out popup only, unlike
            // REJECTED above.
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ClanStatusMessagePopup>(_root)));
            _app.Host.Run(() => notice._closeBtn.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("user/confirmMessage/m-3").Count == 1);
        }

        [Fact]
        public void AJoinClanInviteOpensTheInvitedClansLobby()
        {
            // StoreClan gives the clan's page and members, but the next line replaces its user
            // clans answer, so the player is in no clan while clan-1's pages still exist.
            StoreClan();
            _server.Store("clans/public/v2/users/me/clans", "{\"requestedClanIds\":[]}");
            var lobby = _session.Resolve<IModulesOrchestrator>();
            _root = ((ViewContext)lobby.RootViewContext).View;

            _app.Host.Run(() =>
            {
                // A bare ControllerBase gets the lobby's view context and is started, so the
                // command has a running parent to place its views under.
                var parent = new ControllerBase { ViewContext = (ViewContext)lobby.RootViewContext };
                parent.Start();
                // The command is reached by its string names through GenericCommandProxy, with the
                // clan id in its parameters. The task it returns is not awaited. The waits below
                // follow its effects instead.
                return _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.Clan", "JoinClanDeeplinkProccesing",
                    new JoinClanDeeplinkParams { Controller = parent, ClanId = "clan-1" });
            });

            ClanLobbyContent content = null;
            FeatureLogin.WaitUntil(() => (content = _app.Host.Run(() => FeatureLogin.Find<ClanLobbyContent>(_root))) != null);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans/clan-1").Count > 0);
            // The invited clan's lobby is shown once it has read the clan (the app is not left while the lobby loads).
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => content._nameTxt.TextLineRenderer.Text) == "Lions");
        }

        [Fact]
        public void AJoinClanInviteToAClientTooOldForClansAsksForTheUpdateAndItsOkOpensTheStoresPage()
        {
            // The player's flags, read again, now tell that this client is too old for clans.
            _server.Store("game_features/v2", new JObject { ["segmentIds"] = new JArray((int)GameFeature.Clans, (int)GameFeature.Wall,
                (int)GameFeature.ClanTournaments, (int)GameFeature.ClanClientUpdateRequired), ["featureIds"] = new JArray(GameFeatureString.ClanTournaments.Id) }.ToString());
            // Running the get extender and then the save extender re-reads and stores the player's
            // flags. Blocking on it ensures the flag is saved before the invite runs.
            new SF.Common.Utils.TaskResultNode.TaskResultNodeChain(_session.Resolve<BRITEVEX.Segmentation.Extenders.GetGameFeaturesExtender>(),
                _session.Resolve<BRITEVEX.Segmentation.Extenders.SaveGameFeaturesExtender>()).Execute().GetAwaiter().GetResult();
            var lobby = _session.Resolve<IModulesOrchestrator>();
            _root = ((ViewContext)lobby.RootViewContext).View;

            _app.Host.Run(() =>
            {
                var parent = new ControllerBase { ViewContext = (ViewContext)lobby.RootViewContext };
                parent.Start();
                return _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.Clan", "JoinClanDeeplinkProccesing",
                    new JoinClanDeeplinkParams { Controller = parent, ClanId = "clan-1" });
            });

            MandatoryDownloadRequiredPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<MandatoryDownloadRequiredPopup>(_root))) != null);
            // The OK button is tapped through the same wait-and-tap helper as the other buttons.
            Tap(popup, "btn_ok");
            // The marketplace counts update page openings. Exactly one means the single OK tap
            // opened it once.
            FeatureLogin.WaitUntil(() => _app.Resolve<SF.Common.Env.ApplicationMarketplace>().UpdatePageOpenings == 1);
            // No request for clan-1's page: the join stopped at the update popup and never read
            // the invited clan.
            Assert.Empty(_server.RequestsTo("clans/public/v2/clans/clan-1"));
        }

        [Fact]
        public void TheWelcomesInfoButtonShowsTheClanTutorialWithItsPages()
        {
            // Each image path answers with some body, so each image load the tutorial makes gets a
            // reply.
            foreach (var image in new[] { "tutorial-bg", "page-1", "page-2" })
                _server.Store("img/" + image + ".png", "png");
            // The pages are listed with orderId 2 before 1, and each page points at its own image
            // path. The test waits for both page images, not for a single one.
            var pages = new JObject { ["pages"] = new JArray(new[] { 2, 1 }.Select(n => new JObject { ["orderId"] = n, ["imageUrl"] = _server.BaseUrl + "img/page-" + n + ".png" })) };
            // The art goes under "clans-art", the logo asset id set in the constructor. It holds
            // the background image and the pages JSON as a string.
            _server.Store("assets", new JArray(new JObject { ["id"] = "clans-art", ["data"] = new JArray(
                new JObject { ["name"] = "tutorialBackground", ["type"] = 2, ["data"] = _server.BaseUrl + "img/tutorial-bg.png" },
                new JObject { ["name"] = "tutorialPages", ["type"] = 3, ["data"] = pages.ToString() }) }).ToString());
            var welcome = OpenArenaWelcome();

            Tap(welcome, "infoBtn");

            ClanTutorialPopup tutorial = null;
            FeatureLogin.WaitUntil(() => (tutorial = _app.Host.Run(() => FeatureLogin.Find<ClanTutorialPopup>(_root))) != null);
            // The tutorial has loaded both pages' images once each path has at least one recorded
            // request.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("img/page-1.png").Count > 0 && _server.RequestsTo("img/page-2.png").Count > 0);
            Tap(tutorial, "closeBtn");
            // The close tap ends the tutorial: the wait holds until no tutorial popup is left
            // under the lobby's view.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ClanTutorialPopup>(_root)) == null);
        }

        [Fact]
        public void TheJoinInvitePopupsPickOneButtonQuickJoinsAClan()
        {
            // A stored "null" gives the quick-join POST an answer, so it completes.
            _server.Store("clans/public/v2/clans/quick-join", "null");
            _server.Store("clans/public/v2/users/me/clans", "{\"requestedClanIds\":[]}");
            var lobby = _session.Resolve<IModulesOrchestrator>();
            _root = ((ViewContext)lobby.RootViewContext).View;

            // As 125's progress map asks a player in no clan to join one.
            _app.Host.Run(() =>
            {
                var parent = new ControllerBase { ViewContext = (ViewContext)lobby.RootViewContext };
                parent.Start();
                // The command's task comes back from Host.Run, but it is not waited on. The test
                // only follows the quick-join request.
                return _session.Resolve<IShowClanJoinInviteCommand>().Execute(parent, true);
            });
            ClanJoinInvitePopup invite = null;
            FeatureLogin.WaitUntil(() => (invite = _app.Host.Run(() => FeatureLogin.Find<ClanJoinInvitePopup>(_root))) != null);
            Tap(invite, "pickOneBtn");

            // Exactly one quick-join request, so one tap sends one join.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans/quick-join").Count == 1);
        }

        /// <summary>
        /// A quick join the clans server fails (500) is taken as no clan to join: the arena ends, with no lobby shown and the
        /// player's clans not read again.
        /// </summary>
        [Fact]
        public void AQuickJoinTheServerFailsEndsTheArenaWithNoClanJoined()
        {
            // One failing answer for the quick join. Nothing else is stored for that path.
            _server.Enqueue("clans/public/v2/clans/quick-join", 500);
            _server.Store("clans/public/v2/users/me/clans", "{\"requestedClanIds\":[]}");
            var lobby = _session.Resolve<IModulesOrchestrator>();
            _root = ((ViewContext)lobby.RootViewContext).View;

            var quickJoin = _app.Host.Run(() =>
            {
                var parent = new ControllerBase { ViewContext = (ViewContext)lobby.RootViewContext };
                parent.Start();
                // The quick-join command is run directly, not from a popup. Its task is the value
                // waited on below.
                return _session.Resolve<IQuickJoinToClanCommand>().Execute(parent);
            });

            Assert.True(quickJoin.Wait(TimeSpan.FromSeconds(15)));
            // Assert.Single both checks that one join was sent and gives that request, whose
            // ReceivedAt time marks where the clans reads must stop.
            var join = Assert.Single(_server.RequestsTo("clans/public/v2/clans/quick-join"));
            // A read of the player's clans is allowed only before the join. None may come after
            // it, which shows the failed join did not go on to refresh the statuses.
            Assert.DoesNotContain(_server.RequestsTo("clans/public/v2/users/me/clans"), r => r.ReceivedAt > join.ReceivedAt);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ClanLobbyContent>(_root)));
        }

        /// <summary>The join invite popup's find button opens the clan search with the clans the server finds; closing it ends the invite.</summary>
        [Fact]
        public void TheJoinInvitePopupsFindButtonShowsTheFoundClansUntilTheSearchIsClosed()
        {
            _server.Store("clans/public/v2/users/me/clans", "{\"requestedClanIds\":[]}");
            // The "clans" path gives the ids found together with nextOffset. The details of those
            // ids come from the public clans path stored next.
            _server.Store("clans", "{\"clansIds\":[\"clan-1\",\"clan-2\"],\"nextOffset\":0}");
            _server.Store("clans/public/v2/clans", FoundClans);
            var lobby = _session.Resolve<IModulesOrchestrator>();
            _root = ((ViewContext)lobby.RootViewContext).View;
            // The invite command's task is kept, to check that it stays open while the search
            // shows and ends once the search closes.
            var shown = _app.Host.Run(() =>
            {
                var parent = new ControllerBase { ViewContext = (ViewContext)lobby.RootViewContext };
                parent.Start();
                return _session.Resolve<IShowClanJoinInviteCommand>().Execute(parent, true);
            });
            ClanJoinInvitePopup invite = null;
            FeatureLogin.WaitUntil(() => (invite = _app.Host.Run(() => FeatureLogin.Find<ClanJoinInvitePopup>(_root))) != null);

            Tap(invite, "findClanBtn");

            SearchingClanPopup search = null;
            // The wait needs the popup and both clan rows, so the assert that follows runs on a
            // filled list.
            FeatureLogin.WaitUntil(() => (search = _app.Host.Run(() => FeatureLogin.Find<SearchingClanPopup>(_root))) != null &&
                _app.Host.Run(() => FindAll<ClanItemView>(search).Count) == 2);
            // IsCompleted is still false, so the invite waits on the search.
            Assert.False(shown.IsCompleted);
            Tap(search, "closeBtn");
            // Closing the search ends the invite's task within fifteen seconds, and the invite
            // popup is gone too.
            Assert.True(shown.Wait(TimeSpan.FromSeconds(15)));
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ClanJoinInvitePopup>(_root)));
        }

        [Fact]
        public void FindingClansListsThoseTheServerFinds()
        {
            // nextOffset 0 here, as in the other one-page searches, while the refresh test gives 2
            // for its first page.
            _server.Store("clans", "{\"clansIds\":[\"clan-1\",\"clan-2\"],\"nextOffset\":0}");
            // Unlike FoundClans, Tigers is full here: 50 members of 50.
            _server.Store("clans/public/v2/clans", "{\"clans\":[" +
                "{\"clanId\":\"clan-1\",\"name\":\"Lions\",\"type\":\"PUBLIC\",\"memberCapacity\":50,\"memberCount\":12}," +
                "{\"clanId\":\"clan-2\",\"name\":\"Tigers\",\"type\":\"PRIVATE\",\"memberCapacity\":50,\"memberCount\":50}]}");
            var welcome = OpenArenaWelcome();

            Tap(welcome, "findBtn");

            SearchingClanPopup search = null;
            FeatureLogin.WaitUntil(() => (search = _app.Host.Run(() => FeatureLogin.Find<SearchingClanPopup>(_root))) != null);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FindAll<ClanItemView>(search).Count) == 2);
            // The names come back in the order FindAll walks the tree, so "Lions" before "Tigers"
            // matches the order of the rows in the popup.
            Assert.Equal(new[] { "Lions", "Tigers" }, _app.Host.Run(() =>
                FindAll<ClanItemView>(search).Select(v => FeatureLogin.Find<BitmapTextNode>(v, "name").TextLineRenderer.Text).ToArray()));
            var read = Assert.Single(_server.RequestsTo("clans/public/v2/clans"));
            // The ids are looked for in the body and query together, after unescaping.
            // "clan-1,clan-2" is found whether the ids travel in the body or in an escaped query
            // string.
            Assert.Contains("clan-1,clan-2", Uri.UnescapeDataString(read.Body + read.Query));
        }

        /// <summary>
        /// The clan search's refresh button asks the next page of clans from the offset the server gave and lists that page;
        /// with no page after it, the button is hidden.
        /// </summary>
        [Fact]
        public void TheClanSearchsRefreshButtonListsTheNextPageOfClans()
        {
            // One queued answer per path: the first search gets page one, ending with nextOffset
            // 2. Later requests get the stored answers below.
            _server.Enqueue("clans", 200, "{\"clansIds\":[\"clan-1\",\"clan-2\"],\"nextOffset\":2}");
            _server.Enqueue("clans/public/v2/clans", 200, FoundClans);
            // Page two holds only Bears, with nextOffset 0.
            _server.Store("clans", "{\"clansIds\":[\"clan-3\"],\"nextOffset\":0}");
            _server.Store("clans/public/v2/clans", "{\"clans\":[{\"clanId\":\"clan-3\",\"name\":\"Bears\",\"type\":\"PUBLIC\",\"memberCapacity\":50,\"memberCount\":3}]}");
            var welcome = OpenArenaWelcome();
            Tap(welcome, "findBtn");
            SearchingClanPopup search = null;
            FeatureLogin.WaitUntil(() => (search = _app.Host.Run(() => FeatureLogin.Find<SearchingClanPopup>(_root))) != null &&
                _app.Host.Run(() => FindAll<ClanItemView>(search).Count) == 2);

            Tap(search, "refreshBtn");

            // The list is joined to a single string. "Bears" alone means the refresh replaced the
            // first page's rows and did not add to them.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => string.Join(",", FindAll<ClanItemView>(search).Select(v => v._name.TextLineRenderer.Text))) == "Bears");
            // The second recorded request to "clans" is the refresh. It carries offset=2, the
            // nextOffset from page one.
            Assert.Contains("offset=2", _server.RequestsTo("clans")[1].Query);
            // Page two's nextOffset of 0 leaves the refresh button hidden.
            Assert.True(_app.Host.Run(() => search._refreshBtn.Hidden));
        }

        /// <summary>A phrase typed in the clan search reaches the clans server whole, its spaces and ampersand included.</summary>
        [Fact]
        public void ASearchPhraseWithAnAmpersandReachesTheServerWhole()
        {
            _server.Store("clans", "{\"clansIds\":[\"clan-1\",\"clan-2\"],\"nextOffset\":0}");
            _server.Store("clans/public/v2/clans", FoundClans);
            var welcome = OpenArenaWelcome();
            Tap(welcome, "findBtn");
            SearchingClanPopup search = null;
            FeatureLogin.WaitUntil(() => (search = _app.Host.Run(() => FeatureLogin.Find<SearchingClanPopup>(_root))) != null &&
                _app.Host.Run(() => FindAll<ClanItemView>(search).Count) == 2);

            _app.Host.Run(() =>
            {
                // Tapping the text field and typing through the platform's soft input puts the
                // phrase into the field the same way a keyboard would.
                FeatureLogin.Find<TextLineEditorNode>(search, "searchTxt").Tap();
                _app.Game.Platform.SoftInput.Type("Cats & Dogs");
                _app.Game.Platform.SoftInput.Hide();
            });
            Tap(search, "searchBtn");

            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans").Count == 2);
            // ParseQueryString decodes the query. If the ampersand were sent raw, the value of
            // "search" would end at "Cats " and the assert would fail.
            Assert.Equal("Cats & Dogs", System.Web.HttpUtility.ParseQueryString(_server.RequestsTo("clans")[1].Query)["search"]);
        }

        /// <summary>
        /// The clan search's cancel button, after a search that found no clans, clears the typed text and asks the server for
        /// the clans once.
        /// </summary>
        [Fact]
        public void TheClanSearchsCancelButtonAfterNoClansFoundAsksForTheClansOnce()
        {
            // An empty clansIds list makes the search find no clans.
            _server.Store("clans", "{\"clansIds\":[],\"nextOffset\":0}");
            var welcome = OpenArenaWelcome();
            Tap(welcome, "findBtn");
            SearchingClanPopup search = null;
            FeatureLogin.WaitUntil(() => (search = _app.Host.Run(() => FeatureLogin.Find<SearchingClanPopup>(_root))) != null);
            // The count is taken once the popup shows, so the assert below counts only the
            // requests the cancel tap causes.
            var searches = _server.RequestsTo("clans").Count;
            // The text is set straight into the editor, with no keyboard, to have something for
            // the cancel to clear.
            _app.Host.Run(() => { search._searchTxt.EditableText.Text = "Zebras"; });

            Tap(search, "cancelBtn");

            // The wait also needs the waiting overlay gone, so the count below is read after the
            // cancel's request has finished.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans").Count > searches &&
                _app.Host.Run(() => FeatureLogin.Find<ContainerNode>(_root, OverlayFactory.OverlayId)) == null);
            // Exactly one new request: the cancel asks for the clans once, not once per change of
            // the text.
            Assert.Equal(searches + 1, _server.RequestsTo("clans").Count);
            Assert.Equal("", _app.Host.Run(() => search.SearchText));
        }

        /// <summary>
        /// Two found clans shared by several tests: Lions, public, with 12 of 50 members, and
        /// Tigers, private, with 40 of 50, so neither is full.
        /// </summary>
        private const string FoundClans = "{\"clans\":[" +
            "{\"clanId\":\"clan-1\",\"name\":\"Lions\",\"type\":\"PUBLIC\",\"memberCapacity\":50,\"memberCount\":12}," +
            "{\"clanId\":\"clan-2\",\"name\":\"Tigers\",\"type\":\"PRIVATE\",\"memberCapacity\":50,\"memberCount\":40}]}";

        /// <summary>
        /// "BRITEVEX.Clan"/"ClanSearch", as 125's profile sends it for a player in no clan, opens the arena on the clan search
        /// with the clans the server finds; the command ends once the search is closed.
        /// </summary>
        [Fact]
        public void TheClanSearchCommandShowsTheFoundClansUntilTheSearchIsClosed()
        {
            _server.Store("clans/public/v2/users/me/clans", "{\"requestedClanIds\":[]}");
            _server.Store("clans", "{\"clansIds\":[\"clan-1\",\"clan-2\"],\"nextOffset\":0}");
            _server.Store("clans/public/v2/clans", FoundClans);
            var lobby = _session.Resolve<IModulesOrchestrator>();
            _root = ((ViewContext)lobby.RootViewContext).View;

            // The ClanSearch command is run by its string names, with the started parent as its
            // argument. Its task stays open while the search shows.
            var search = _app.Host.Run(() =>
            {
                var parent = new ControllerBase { ViewContext = (ViewContext)lobby.RootViewContext };
                parent.Start();
                return _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.Clan", "ClanSearch", parent);
            });

            SearchingClanPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<SearchingClanPopup>(_root))) != null &&
                _app.Host.Run(() => FindAll<ClanItemView>(popup).Count) == 2);
            Assert.False(search.IsCompleted);
            Tap(popup, "closeBtn");
            Assert.True(search.Wait(TimeSpan.FromSeconds(15)));
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<SearchingClanPopup>(_root)));
        }

        /// <summary>
        /// Opens the welcome's clan search (its clans Lions, public, and Tigers, private, found by the server) and taps the clan
        /// named, and gives that clan's lobby once its action button (join, request or cancel) shows.
        /// </summary>
        private ClanLobbyContent OpenFoundClansLobby(string name, string requestedClanIds = "")
        {
            // StoreClan gives the art and the navigation bar. Its user clans answer is later
            // replaced by OpenArenaWelcome, so the player is in no clan.
            StoreClan();
            _server.Store("clans", "{\"clansIds\":[\"clan-1\",\"clan-2\"],\"nextOffset\":0}");
            _server.Store("clans/public/v2/clans", FoundClans);
            // Lions is stored as PUBLIC and Tigers as PRIVATE. Each gets a page with one member, a
            // members list with Anna as owner, and a chests cycle taken from _cycle.
            foreach (var (id, type) in new[] { ("clan-1", "PUBLIC"), ("clan-2", "PRIVATE") })
            {
                _server.Store("clans/public/v2/clans/" + id, "{\"clanId\":\"" + id + "\",\"name\":\"" + (id == "clan-1" ? "Lions" : "Tigers") +
                    "\",\"type\":\"" + type + "\",\"memberCapacity\":50,\"memberCount\":1}");
                _server.Store("clans/public/v2/clans/" + id + "/members", "{\"clanId\":\"" + id + "\",\"members\":[{\"userId\":\"5\",\"userRole\":\"Owner\",\"userInfo\":{\"userName\":\"Anna\"}}]}");
                _server.Store("cycle/" + id, _cycle);
            }
            var welcome = OpenArenaWelcome(requestedClanIds);
            Tap(welcome, "findBtn");
            ClanItemView item = null;
            // The row is matched by its name text. The wait goes on until the search has listed
            // the clan asked for.
            FeatureLogin.WaitUntil(() => (item = _app.Host.Run(() => FindAll<ClanItemView>(_root).FirstOrDefault(v => v._name.TextLineRenderer.Text == name))) != null);

            Tap(item, "openClanBtn");

            ClanLobbyContent content = null;
            // The lobby counts as ready only when it shows this clan's name and listUserBtn is
            // visible, since the join, request and cancel tests tap that button next.
            FeatureLogin.WaitUntil(() => (content = _app.Host.Run(() => FeatureLogin.Find<ClanLobbyContent>(_root))) != null &&
                _app.Host.Run(() => content._nameTxt.TextLineRenderer.Text) == name &&
                !_app.Host.Run(() => FeatureLogin.Find<ButtonNode>(_root, "listUserBtn").Hidden));
            return content;
        }

        /// <summary>Has the player's profile editor (opened before a join, as the guest lobby asks it) shown, and closes it.</summary>
        private void CloseProfileEditorShownForTheJoin()
        {
            // The editor is searched under the lobby's view. The wait holds until it shows, so the
            // close tap comes after it opens.
            BRITEVEX.Profile.Common.View.ProfileView editor = null;
            FeatureLogin.WaitUntil(() => (editor = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Profile.Common.View.ProfileView>(_root))) != null);
            Tap(editor, "closeBtn");
        }

        /// <summary>
        /// A public clan found by the search is joined from its lobby: the join button has the player's profile shown
        /// first, then joins (POST {id}/join, which the server answers with no content), and the search ends with the clan
        /// joined.
        /// </summary>
        [Fact]
        public void AClanFoundBySearchIsJoinedFromItsLobby()
        {
            // The profile has to be stored first, because the join shows the player's profile
            // before joining.
            StoreProfileForTheJoin();
            // 204 gives the join an empty success answer, once.
            _server.Enqueue("clans/public/v2/clans/clan-1/join", 204);
            OpenFoundClansLobby("Lions");

            // listUserBtn is the lobby's action button, found anywhere under the lobby's view.
            Tap(_root, "listUserBtn");
            CloseProfileEditorShownForTheJoin();

            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans/clan-1/join").Count == 1);
            Assert.Equal("POST", _server.RequestsTo("clans/public/v2/clans/clan-1/join")[0].Method);
            // The search popup is gone once the join completes.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<SearchingClanPopup>(_root)) == null);
            // No join error popup: the 204 counted as success.
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<JoinClanErrorPopup>(_root)));
        }

        /// <summary>
        /// A join the server refuses (its error code and incident id, here a full clan) shows the join error popup over the
        /// lobby, which stays open once the popup is closed.
        /// </summary>
        [Fact]
        public void AJoinTheServerRefusesShowsTheJoinErrorAndKeepsTheLobby()
        {
            StoreProfileForTheJoin();
            // A single 400 with code, message and incident id is queued, so the join is refused
            // once.
            _server.Enqueue("clans/public/v2/clans/clan-1/join", 400, "{\"code\":\"270002\",\"message\":\"Clan is full\",\"incidentId\":\"inc-9\"}");
            var content = OpenFoundClansLobby("Lions");

            Tap(_root, "listUserBtn");
            CloseProfileEditorShownForTheJoin();

            JoinClanErrorPopup error = null;
            FeatureLogin.WaitUntil(() => (error = _app.Host.Run(() => FeatureLogin.Find<JoinClanErrorPopup>(_root))) != null);
            // One join request only, so the refusal is not retried.
            Assert.Single(_server.RequestsTo("clans/public/v2/clans/clan-1/join"));
            Tap(error, "closeBtn");
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<JoinClanErrorPopup>(_root)) == null);
            // Assert.Same shows the lobby shown is the very instance opened before, not a new one
            // built after the error.
            Assert.Same(content, _app.Host.Run(() => FeatureLogin.Find<ClanLobbyContent>(_root)));
        }

        /// <summary>
        /// The lobby of a private clan the player asked to join, opened from the search, cancels the request (POST
        /// {id}/request/cancel) and reads the player's clans again; its button then asks to join again (a tap starts the join,
        /// with the player's profile shown first).
        /// </summary>
        [Fact]
        public void APrivateClansJoinRequestIsCancelledFromItsLobbyFoundBySearch()
        {
            StoreProfileForTheJoin();
            // The cancel and the later join each get one 204 answer.
            _server.Enqueue("clans/public/v2/clans/clan-2/request/cancel", 204);
            _server.Enqueue("clans/public/v2/clans/clan-2/join", 204);
            // Tigers is opened with "clan-2" in requestedClanIds, so the lobby starts out offering
            // to cancel the request.
            OpenFoundClansLobby("Tigers", "\"clan-2\"");
            // The count is taken after the lobby opened, and the stored answer is then changed to
            // no request, so the re-read after the cancel finds nothing pending.
            var statusReads = _server.RequestsTo("clans/public/v2/users/me/clans").Count;
            _server.Store("clans/public/v2/users/me/clans", "{\"requestedClanIds\":[]}");

            // This first tap cancels. No profile editor shows for a cancel, unlike for a join.
            Tap(_root, "listUserBtn");

            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans/clan-2/request/cancel").Count == 1);
            Assert.Equal("POST", _server.RequestsTo("clans/public/v2/clans/clan-2/request/cancel")[0].Method);
            // The lobby has read the player's clans again once its waiting overlay is gone.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/users/me/clans").Count > statusReads &&
                _app.Host.Run(() => FeatureLogin.Find<ContainerNode>(_root, OverlayFactory.OverlayId)) == null);

            // The button now asks to join again (no longer to cancel the request).
            Tap(_root, "listUserBtn");
            // The join shows the profile editor first, so it is closed before waiting for the join
            // request.
            CloseProfileEditorShownForTheJoin();
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans/clan-2/join").Count == 1);
            // Still one cancel, so the second tap joined rather than cancelling again.
            Assert.Single(_server.RequestsTo("clans/public/v2/clans/clan-2/request/cancel"));
        }

        /// <summary>The player's profile for the profile editor a join opens first.</summary>
        private void StoreProfileForTheJoin()
        {
            // Player id 7 and name "Me" match the "Me" member that StoreClan stores.
            _server.Store("user_profile/v2/public/profile", "{\"userId\":7,\"userName\":\"Me\",\"avatarImageCustom\":\"avatar1\"}");
        }

        [Fact]
        public void QuickJoinJoinsTheClanTheServerChooses()
        {
            _server.Store("clans/public/v2/clans/quick-join", "null");
            var welcome = OpenArenaWelcome();

            // The welcome's quick join button, reached through the wait-and-tap helper.
            Tap(welcome, "quickJoinBtn");

            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans/quick-join").Count == 1);
            // The quick join is sent as a POST.
            Assert.Equal("POST", _server.RequestsTo("clans/public/v2/clans/quick-join")[0].Method);
        }

        [Fact]
        public void CreatingAClanSendsItsModeratedNameAndDescription()
        {
            // The moderation answer replaces the "description" part with "We *** win". The
            // creation request below must carry that replacement, not the typed text.
            _server.Store("content/moderate", "{\"content\":{\"parts\":[{\"name\":\"description\",\"replacement\":\"We *** win\"}]}}");
            // The creation answer: clan-9 named Wolves, which lets the flow go on to the screen of
            // the clan made.
            _server.Store("clans/public/v2/clans", "{\"clanId\":\"clan-9\",\"name\":\"Wolves\",\"type\":\"PUBLIC\",\"memberCapacity\":50,\"memberCount\":1}");
            var welcome = OpenArenaWelcome();

            Tap(welcome, "createBtn");
            ClanCreatingPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ClanCreatingPopup>(_root))) != null);
            _app.Host.Run(() =>
            {
                // Both editors are filled directly on the game thread, with no typing.
                FeatureLogin.Find<TextLineEditorNode>(popup, "nameTxt").EditableText.Text = "Wolves";
                FeatureLogin.Find<TextBlockEditorNode>(popup, "descriptionTxt").EditableText.Text = "We always win";
            });
            Tap(popup, "createCrewBtn");

            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans").Count == 1);
            var created = JObject.Parse(_server.RequestsTo("clans/public/v2/clans")[0].Body);
            // The name goes through as typed, while the description comes from the moderation
            // answer.
            Assert.Equal(("Wolves", "We *** win"), ((string)created["name"], (string)created["description"]));
            // The moderation request carried the original text, and only one moderation request
            // was sent.
            Assert.Contains("We always win", Assert.Single(_server.RequestsTo("content/moderate")).Body);
            // The flow goes on to the "great" screen of the clan made; the test ends once it shows.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ClanCreatingGreatPopup>(_root)) != null);
        }

        /// <summary>
        /// The create popup's Continue walks from the profile to the logo, the settings (where the minimum tier is raised) and
        /// the overview, which shows the name and description given; the clan is created with the tier chosen.
        /// </summary>
        [Fact]
        public void CreatingAClanWalksItsStepsToTheOverviewAndSendsTheTierChosen()
        {
            // An empty parts list means moderation changes nothing, so the overview and the
            // creation keep the typed text.
            _server.Store("content/moderate", "{\"content\":{\"parts\":[]}}");
            _server.Store("clans/public/v2/clans", "{\"clanId\":\"clan-9\",\"name\":\"Wolves\",\"type\":\"PUBLIC\",\"memberCapacity\":50,\"memberCount\":1}");
            Tap(OpenArenaWelcome(), "createBtn");
            ClanCreatingPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ClanCreatingPopup>(_root))) != null);
            // The popup's NameText and DescriptionText properties are set together through tuple
            // assignment, on the game thread.
            _app.Host.Run(() => (popup.NameText, popup.DescriptionText) = ("Wolves", "We always win"));

            // The taps go in this order: Continue twice moves through the profile and logo steps,
            // tierNextBtn raises the minimum tier, and Continue reaches the overview. Tap waits
            // for each button, so a step whose button is not shown yet is not skipped.
            foreach (var button in new[] { "ContinueBtn", "ContinueBtn", "tierNextBtn", "ContinueBtn" })
                Tap(popup, button);

            Assert.Equal(("Wolves", "We always win"), _app.Host.Run(() => (popup._overViewNameTxt.TextLineRenderer.Text, popup._overViewDescriptionTxt.EditableText.Text)));
            Tap(popup, "createCrewBtn");
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans").Count == 1);
            var created = JObject.Parse(_server.RequestsTo("clans/public/v2/clans")[0].Body);
            // The tier sent is Silver as an int, after the one tierNextBtn tap, and the type sent
            // is "OPEN".
            Assert.Equal(((int)BRITEVEX.Trs.API.Model.Loyalty.LoyaltyStatus.Silver, "OPEN"), ((int)created["joinRestrictions"]["minTierToJoin"], (string)created["type"]));
        }

        /// <summary>
        /// Opens the clan arena from the lobby for a player who is an officer (or the role the test gives) of the clan "Lions" (its page, members and
        /// chests from the clans servers, its navigation bar from the clans' assets), and gives the clan lobby shown.
        /// </summary>
        private ClanLobbyContent OpenClanLobby(params JObject[] assetPacks)
        {
            // The asset packs are passed on to StoreClan, which adds them to the stored "assets"
            // answer after the clans' art.
            StoreClan(assetPacks);
            var lobby = _session.Resolve<IModulesOrchestrator>();
            _root = ((ViewContext)lobby.RootViewContext).View;
            _app.Host.Run(() =>
            {
                // Opened the same way as OpenArenaWelcome, but StoreClan's myClan makes the arena
                // show the clan lobby and not the welcome.
                var opener = new ArenaOpener(_session.Resolve<ICommandFactory>());
                opener.SetViewContext(lobby.RootViewContext);
                lobby.AddController(opener);
            });

            ClanLobbyContent content = null;
            FeatureLogin.WaitUntil(() => (content = _app.Host.Run(() => FeatureLogin.Find<ClanLobbyContent>(_root))) != null);
            return content;
        }

        private void StoreClan(params JObject[] assetPacks)
        {
            // The player's role comes from _myRole, so a test that swaps roles must do it before
            // StoreClan runs.
            _server.Store("clans/public/v2/users/me/clans", "{\"myClan\":{\"clanId\":\"clan-1\",\"role\":\"" + _myRole + "\"},\"requestedClanIds\":[]}");
            _server.Store("clans/public/v2/clans/clan-1", "{\"clanId\":\"clan-1\",\"name\":\"Lions\",\"description\":\"Roar\",\"type\":\"PUBLIC\",\"memberCapacity\":50,\"memberCount\":2}");
            // Me (id 7) and Anna (id 5, with a photo URL) are the members. _moreMembers is spliced
            // in after Anna's entry, so it has to begin with a comma.
            _server.Store("clans/public/v2/clans/clan-1/members", "{\"clanId\":\"clan-1\",\"members\":[" +
                "{\"userId\":\"7\",\"userRole\":\"" + _myRole + "\",\"userInfo\":{\"userName\":\"Me\"}}," +
                "{\"userId\":\"5\",\"userRole\":\"" + _annasRole + "\",\"userInfo\":{\"userName\":\"Anna\",\"photoUrl\":\"http://social/5.png\"}}" + _moreMembers + "]}");
            // An empty messages list answers the trigger read.
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            _server.Store("cycle/clan-1", _cycle);
            // The bar always starts with MyClan at position 0 and Wall at position 1. Entries in
            // _barItems follow from position 2.
            var bar = new JObject { ["items"] = new JArray(new[] {
                new JObject { ["position"] = 0, ["type"] = "MyClan", ["name"] = "My Clan" },
                new JObject { ["position"] = 1, ["type"] = "Wall", ["name"] = "Wall" } }.Concat(_barItems)) };
            // The assets answer is a JSON array. Its first entry, "clans-art", holds the
            // navigation bar JSON as a string plus any _clansArt items, and each extra pack
            // becomes its own entry after it.
            _server.Store("assets", new JArray(new[] { new JObject { ["id"] = "clans-art", ["data"] = new JArray(new[] {
                new JObject { ["name"] = "clanNavigationBar", ["type"] = 3, ["data"] = bar.ToString() } }.Concat(_clansArt)) } }.Concat(assetPacks)).ToString());
        }

        /// <summary>The player's role in the clan and that of its other member, Anna, for StoreClan.</summary>
        private string _myRole = "Officer", _annasRole = "Owner";

        /// <summary>More users of the clan after Me and Anna (each after a comma), for StoreClan.</summary>
        private string _moreMembers = "";

        /// <summary>The clan's chests cycle, for StoreClan.</summary>
        private string _cycle = "{\"cycleEndTimestamp\":0,\"totalPoints\":1250,\"rewards\":[],\"users\":[]}";

        /// <summary>More pages of the clan's navigation bar, and more items of the clans' assets, for StoreClan.</summary>
        private readonly List<JObject> _barItems = new List<JObject>(), _clansArt = new List<JObject>();

        /// <summary>
        /// Builds a text asset pack, each pair becoming one named item with type 1. For example,
        /// TextPack("55", ("A", "b")) gives {"id":"55","data":[{"name":"A","type":1,"data":"b"}]}.
        /// </summary>
        private static JObject TextPack(string id, params (string name, string text)[] texts) => new JObject
        {
            ["id"] = id,
            ["data"] = new JArray(texts.Select(t => new JObject { ["name"] = t.name, ["type"] = 1, ["data"] = t.text }))
        };

        /// <summary>
        /// Has another feature's wall button open the arena on the clan wall (as 042's does), the wall's page of posts
        /// from the wall server, and gives the wall popup shown in the arena once its first post of that type shows.
        /// </summary>
        private T OpenWallWith<T>(string posts, params JObject[] assetPacks) where T : AbstractNode
        {
            // The clan is stored first, because the wall's posts name senders by id, and those ids
            // come from the members list.
            StoreClan(assetPacks);
            // The posts are spliced raw into the messages array, so a caller separates several
            // posts with commas.
            _server.Store("wall/messages", "{\"wallId\":\"clan-1\",\"serverTimestampMs\":1000,\"messages\":[" + posts + "]}");
            // The config key is used exactly as the wall reads it.
            _app.Resolve<DynamicConfigStore>().Set("wall:max_message_lenght_char", 140);
            _root = ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;

            // The OpenClanWall message is published on the game thread, the same way another
            // feature's wall button would publish it.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Clans", "OpenClanWall"));

            T post = null;
            // The wait is for the first node of type T, so the caller's post type decides what
            // "shown" means.
            FeatureLogin.WaitUntil(() => (post = _app.Host.Run(() => FeatureLogin.Find<T>(_root))) != null);
            return post;
        }

        /// <summary>
        /// Sender 5 is Anna in StoreClan's members list, so the post shows her name.
        /// </summary>
        private const string TextPost = "{\"messageId\":\"m-1\",\"channel\":\"COMMON\",\"messageType\":\"UserText\",\"timestampMs\":500,\"senderUserId\":5,\"textBody\":\"Hi all\"}";

        [Fact]
        public void AnotherFeaturesWallButtonOpensTheArenaOnTheClanWall()
        {
            var post = OpenWallWith<WallReceivedTextItem>(TextPost);

            // The name and text come from the post item's UserName and MessageText, both read on
            // the game thread.
            Assert.Equal(("Anna", "Hi all"), _app.Host.Run(() => (post.UserName, post.MessageText)));
            // The wall popup is found inside the navigation popup, so the wall opened within the
            // arena and not on its own.
            Assert.NotNull(_app.Host.Run(() => FeatureLogin.Find<WallMainPopup>(FeatureLogin.Find<ClanNavigationPopup>(_root))));
            // Only one wall read, and it asked for clan-1's wall.
            Assert.Contains("wallId=clan-1", Assert.Single(_server.RequestsTo("wall/messages")).Query);
        }

        /// <summary>
        /// The clan wall's close button closes the wall (its popup leaves the arena) and tells "BRITEVEX.Wall"/"WallClosed"
        /// which wall was closed, and from where.
        /// </summary>
        [Fact]
        public void TheWallsCloseButtonClosesItAndTellsTheWallClosed()
        {
            // A concurrent queue collects every WallClosed message, so the assert can tell one
            // message apart from several.
            var closed = new System.Collections.Concurrent.ConcurrentQueue<BRITEVEX.Clans.Arena.Navigation.Content.Model.WallClosedParams>();
            using var subscription = _app.Resolve<IEventBusService>().Subscribe<BRITEVEX.Clans.Arena.Navigation.Content.Model.WallClosedParams>(
                "BRITEVEX.Wall", "WallClosed", closed.Enqueue);
            OpenWallWith<WallReceivedTextItem>(TextPost);
            var wall = _app.Host.Run(() => FeatureLogin.Find<WallMainPopup>(_root));

            Tap(wall, "closeBtn");

            FeatureLogin.WaitUntil(() => !closed.IsEmpty);
            // Assert.Single fails if the close sent more than one message.
            var told = Assert.Single(closed);
            Assert.Equal(("clan-1", BRITEVEX.Clans.Arena.Navigation.Content.Model.WallCloseSource.Close), (told.WallId, told.CloseSource));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<WallMainPopup>(_root)) == null);
        }

        [Fact]
        public void APostsTextIsCopiedFromItsMenu()
        {
            var post = OpenWallWith<WallReceivedTextItem>(TextPost);

            // A long touch on the bubble opens the post's context menu. The menu is then searched
            // under the post itself.
            _app.Host.Run(() => post.BubbleWidget.Touch(new LongTouchEvent()));
            WallContextMenuView menu = null;
            FeatureLogin.WaitUntil(() => (menu = _app.Host.Run(() => FeatureLogin.Find<WallContextMenuView>(post))) != null);
            Tap(menu, "copyBtn");

            // The copy button puts the post's text on the platform clipboard.
            Assert.Equal("Hi all", _app.Game.Platform.ClipBoard.GetText());
        }

        [Fact]
        public void ATournamentPostOpensTheClansTournamentArena()
        {
            // The tournament post's assetId "tour-texts" and its payload's assetId 55 are matched
            // by the two text packs passed next.
            var post = OpenWallWith<WallTournamentMessageItem>("{\"messageId\":\"m-t\",\"channel\":\"COMMON\",\"messageType\":\"TournamentsEvent\"," +
                    "\"timestampMs\":600,\"assetId\":\"tour-texts\",\"payload\":{\"tournamentId\":\"t-1\",\"assetId\":55,\"endTs\":3601000,\"expirationTs\":7201000}}",
                TextPack("tour-texts", ("TournamentMessageHeadLine", "Spring Cup"), ("TournamentMessageSubtitle", "Clan against clan"), ("TournamentMessageButtonName", "Go")),
                TextPack("55", ("ClanTournamentIconImageUrl", "http://cdn/cup.png")));

            Tap(post, "doBtn");

            // The doBtn tap led to a read of clan-1's tournaments.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans_tournaments/clan/clan-1/tournaments").Count > 0);
        }

        [Fact]
        public void TheClanLobbyShowsTheClanAndLetsAnOfficerLeaveIt()
        {
            string left = null;
            using var subscription = _app.Resolve<IEventBusService>().SubscribeDeserializableData<UserLeftClanDto>(
                "BRITEVEX.Clans", "UserLeftClan", dto => left = dto.ClanId);
            // One 204 answer for the leave.
            _server.Enqueue("clans/public/v2/clans/my/leave", 204);
            var content = OpenClanLobby();

            // The wait for the name means the lobby has loaded before its leave button is tapped.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => content._nameTxt.TextLineRenderer.Text) == "Lions");
            Tap(content, "leaveClansBtn");
            LeaveClanPopup sure = null;
            FeatureLogin.WaitUntil(() => (sure = _app.Host.Run(() => FeatureLogin.Find<LeaveClanPopup>(_root))) != null);
            // The player confirms in the leave popup.
            Tap(sure, "yesBtn");

            // The leave message arrives with clan-1, the clan left.
            FeatureLogin.WaitUntil(() => left == "clan-1");
            // A single leave request, sent as a POST.
            Assert.Equal("POST", Assert.Single(_server.RequestsTo("clans/public/v2/clans/my/leave")).Method);
        }

        /// <summary>The clan lobby's members list shows the avatar the profile feature gives for each member (Anna's social photo).</summary>
        [Fact]
        public void TheClanLobbysMembersListShowsTheMembersAvatars()
        {
            OpenClanLobby();

            ClanUserInfoView anna = null;
            // Anna's row is found by its name text among all member rows.
            FeatureLogin.WaitUntil(() => (anna = _app.Host.Run(() => FindAll<ClanUserInfoView>(_root).FirstOrDefault(v => v._name.TextLineRenderer.Text == "Anna"))) != null);
            // The avatar's image URL is Anna's photoUrl from the members list.
            Assert.Equal("http://social/5.png", _app.Host.Run(() => FeatureLogin.Find<SF.Common.UI.Controls.V3.WebImageNode>(anna._placeAvatarContainer).Url));
        }

        /// <summary>
        /// A join request posted on the clan wall is accepted from the post's accept button: the candidate is confirmed (POST
        /// my/members/{id}/confirm) and the post shows the request answered, its buttons hidden.
        /// </summary>
        [Fact]
        public void AJoinRequestPostOnTheWallIsAcceptedFromItsButton()
        {
            // One 204 for confirming member 5, Anna.
            _server.Enqueue("clans/public/v2/clans/my/members/5/confirm", 204);
            // The post's sender is 5, and its assetId "join-art" matches the text pack passed
            // next.
            var post = OpenWallWith<WallRequestMessageItem>("{\"messageId\":\"m-j\",\"channel\":\"COMMON\",\"messageType\":\"ClanJoinRequest\"," +
                "\"timestampMs\":500,\"senderUserId\":5,\"assetId\":\"join-art\"}",
                TextPack("join-art", ("JoinRequestDescription", "Anna asks to join"), ("JoinRequestFailedDescription", "Failed")));

            Tap(post, "acceptBtn");

            // The decline button hides once the accept has finished, and the wait uses that as its
            // signal.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<WallRequestMessageItem>(_root)._declineBtn.Hidden));
            Assert.Equal("POST", Assert.Single(_server.RequestsTo("clans/public/v2/clans/my/members/5/confirm")).Method);
            // Accepting never sent a reject for the same member.
            Assert.Empty(_server.RequestsTo("clans/public/v2/clans/my/members/5/reject"));
        }

        /// <summary>
        /// Anna's join request (she has a photo) and Bob's (he has none) on the wall: once Anna's is accepted and the wall
        /// shows its posts again, Bob's post shows no photo of Anna's, and its buttons still answer his request.
        /// </summary>
        [Fact]
        public void OnceOneJoinRequestIsAcceptedTheOtherShowsNoOtherPhotoAndStillAnswers()
        {
            // Bob, id 8, has no photoUrl. His entry begins with the comma that StoreClan's splice
            // needs.
            _moreMembers = ",{\"userId\":\"8\",\"userRole\":\"Guest\",\"userInfo\":{\"userName\":\"Bob\"}}";
            _server.Enqueue("clans/public/v2/clans/my/members/5/confirm", 204);
            OpenWallWith<WallRequestMessageItem>("{\"messageId\":\"m-j\",\"channel\":\"COMMON\",\"messageType\":\"ClanJoinRequest\"," +
                "\"timestampMs\":500,\"senderUserId\":5,\"assetId\":\"join-art\"},{\"messageId\":\"m-k\",\"channel\":\"COMMON\"," +
                "\"messageType\":\"ClanJoinRequest\",\"timestampMs\":600,\"senderUserId\":8,\"assetId\":\"join-art\"}",
                TextPack("join-art", ("JoinRequestDescription", "asks to join"), ("JoinRequestFailedDescription", "Failed")));
            // Finds a request post by the user name it shows. It gives null until that post is on
            // the wall.
            WallRequestMessageItem Post(string name) =>
                _app.Host.Run(() => FindAll<WallRequestMessageItem>(_root).FirstOrDefault(p => p._userNameTxt.TextRenderer.Text == name));
            // Waiting for Bob's post means both posts are on the wall before the accept.
            FeatureLogin.WaitUntil(() => Post("Bob") != null);

            Tap(Post("Anna"), "acceptBtn");

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Post("Anna")._declineBtn.Hidden));
            var bob = Post("Bob");
            // Bob's avatar has no URL, so Anna's photo did not carry over to his post, and his
            // accept button is still shown and enabled.
            Assert.Equal(((string)null, false, false), _app.Host.Run(() =>
                (FeatureLogin.Find<SF.Common.UI.Controls.V3.WebImageNode>(bob._avatarPhoto).Url, bob._acceptBtn.Hidden, bob._acceptBtn.Disabled)));
        }

        [Fact]
        public void TheClanLobbysOwnerKicksAMemberOutFromTheMembersList()
        {
            (_myRole, _annasRole) = ("Owner", "Member");
            // One 204 for kicking member 5.
            _server.Enqueue("clans/public/v2/clans/my/members/5/kick", 204);
            OpenClanLobby();
            ClanUserInfoView anna = null;
            FeatureLogin.WaitUntil(() => (anna = _app.Host.Run(() => FindAll<ClanUserInfoView>(_root).FirstOrDefault(v => v._name.TextLineRenderer.Text == "Anna"))) != null);
            // The members count is taken after Anna's row shows, so the wait below sees a fresh
            // read.
            var membersReads = _server.RequestsTo("clans/public/v2/clans/clan-1/members").Count;

            Tap(anna, "kickOutBtn");
            KickOutPopup sure = null;
            FeatureLogin.WaitUntil(() => (sure = _app.Host.Run(() => FeatureLogin.Find<KickOutPopup>(_root))) != null);
            // The kick is confirmed in the popup before it is sent.
            Tap(sure, "yesBtn");

            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans/my/members/5/kick").Count == 1);
            Assert.Equal("POST", _server.RequestsTo("clans/public/v2/clans/my/members/5/kick")[0].Method);
            // The lobby reads its members again once the member is out.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans/clan-1/members").Count > membersReads);
        }

        /// <summary>
        /// The clan lobby's owner edits the clan: the edit popup shows the clan's name and description, and its save sends
        /// the moderated description to the clans server (PUT public/v2/clans/{id}); the lobby then shows the clan's new
        /// description.
        /// </summary>
        [Fact]
        public void TheClanLobbysOwnerEditsTheClansDescription()
        {
            (_myRole, _annasRole) = ("Owner", "Member");
            // An empty parts list, so the description goes out as typed.
            _server.Store("content/moderate", "{\"content\":{\"parts\":[]}}");
            var content = OpenClanLobby();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => content._nameTxt.TextLineRenderer.Text) == "Lions");

            // The owner's edit button opens the same popup used for creating a clan.
            Tap(content, "editClansBtn");
            ClanCreatingPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ClanCreatingPopup>(_root))) != null);
            // The popup opens filled with the stored name and description.
            Assert.Equal(("Lions", "Roar"), _app.Host.Run(() => (popup.NameText, popup.DescriptionText)));
            _app.Host.Run(() => FeatureLogin.Find<TextBlockEditorNode>(popup, "descriptionTxt").EditableText.Text = "Roar louder");
            // The clan's page is stored with the new description before saving, so the lobby's
            // next read of it shows the edited text.
            _server.Store("clans/public/v2/clans/clan-1", "{\"clanId\":\"clan-1\",\"name\":\"Lions\",\"description\":\"Roar louder\",\"type\":\"PUBLIC\",\"memberCapacity\":50,\"memberCount\":2}");
            Tap(popup, "createCrewBtn");

            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans/clan-1").Any(r => r.Method == "PUT"));
            // First picks out the PUT among the reads of the clan's page.
            var put = _server.RequestsTo("clans/public/v2/clans/clan-1").First(r => r.Method == "PUT");
            Assert.Equal("Roar louder", (string)JObject.Parse(put.Body)["description"]);
            // No POST to the clans path: the edit changed the existing clan and did not create
            // one.
            Assert.Empty(_server.RequestsTo("clans/public/v2/clans").Where(r => r.Method == "POST"));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => content._descriptionTxt.TextBlockRenderer.Text) == "Roar louder");
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ClanCreatingPopup>(_root)));
        }

        [Fact]
        public void AChestEligibilityPushedByTheServerShowsItsPopupInTheLobby()
        {
            // The player is in clan-7, the clan the pushed message names.
            _server.Store("clans/public/v2/users/me/clans", "{\"myClan\":{\"clanId\":\"clan-7\",\"role\":\"MEMBER\"}}");
            // The player is in the lobby (the chest popups wait there, or for an idle slot in a machine).
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby);
            // Here _root comes from ObservableViewContext and not from the orchestrator, because
            // these chest popups show in the app's current view.
            _root = ((ViewContext)_app.Resolve<ObservableViewContext>().ViewContext).View;

            // The player's clan became eligible for this cycle's chest: the server pushes it (to the game thread's handlers).
            _server.Push("messaging", "{\"id\":\"e-1\",\"type\":\"clan.chests.eligible\",\"payload\":{\"clanId\":\"clan-7\"," +
                "\"clanEligiblePoints\":12000,\"cycleEndTimestampMillis\":" + DateTimeOffset.UtcNow.AddDays(2).ToUnixTimeMilliseconds() + ",\"eventId\":\"ev-1\"}}");

            ClanChestsEligibilityPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ClanChestsEligibilityPopup>(_root))) != null);
            // The reward button is visible on the popup.
            Assert.False(_app.Host.Run(() => popup._rewardBtn.Hidden));
            Tap(popup, "closeBtn");
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ClanChestsEligibilityPopup>(_root)) == null);
        }

        [Fact]
        public void AChestEligibilityPopupsRewardButtonOpensTheArenaOnTheClansRewardPage()
        {
            // A Chests page at position 2 is added before StoreClan, so the arena has a Chests
            // page to open.
            _barItems.Add(new JObject { ["position"] = 2, ["type"] = "Chests", ["name"] = "Chests" });
            StoreClan();
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby);
            _root = ((ViewContext)_app.Resolve<ObservableViewContext>().ViewContext).View;
            // The message names clan-1, the clan StoreClan stored as the player's.
            _server.Push("messaging", "{\"id\":\"e-2\",\"type\":\"clan.chests.eligible\",\"payload\":{\"clanId\":\"clan-1\"," +
                "\"clanEligiblePoints\":12000,\"cycleEndTimestampMillis\":" + DateTimeOffset.UtcNow.AddDays(2).ToUnixTimeMilliseconds() + ",\"eventId\":\"ev-2\"}}");
            ClanChestsEligibilityPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ClanChestsEligibilityPopup>(_root))) != null);

            Tap(popup, "rewardBtn");

            // The arena opens on the Chests page; the popup closes once the arena is closed.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ClanRewardPagePopup>(_root)) != null);
            // The navigation popup's close button is tapped straight from its field, without the
            // wait-and-tap helper, since the reward page showing means the arena is already up.
            _app.Host.Run(() => FeatureLogin.Find<ClanNavigationPopup>(_root)._closeBtn.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ClanChestsEligibilityPopup>(_root)) == null);
        }

        [Fact]
        public void AChestCycleLostPushedByTheServerShowsItsPopupWhoseButtonCollectsTheCoins()
        {
            // The player is in clan-7.
            _server.Store("clans/public/v2/users/me/clans", "{\"myClan\":{\"clanId\":\"clan-7\",\"role\":\"MEMBER\"}}");
            // The collect POST gets a stored "null" answer.
            _server.Store("reward/r-1", "null");
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby);
            _root = ((ViewContext)_app.Resolve<ObservableViewContext>().ViewContext).View;
            // The balance object is kept, and its value is read on the game thread after the
            // close.
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var before = balance.RealBalance;

            // The chests cycle ended with the clan short of the chest: the server pushes the player's consolation reward.
            _server.Push("messaging", "{\"id\":\"c-1\",\"type\":\"clan.chests.reward\",\"payload\":{\"rewardId\":\"r-1\"," +
                "\"rewardType\":\"NOT_ELIGIBLE\",\"coinsAmount\":500,\"currentClanPoints\":300,\"eligibleClanPoints\":1200,\"userPoints\":40,\"achievedChests\":[]}}");

            ChestCycleFinishLosePopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ChestCycleFinishLosePopup>(_root))) != null);
            Assert.Equal(("500", "300/1,200"), _app.Host.Run(() => (popup._coinsRewardTxt.TextLineRenderer.Text, popup._clanPointsTxt.TextLineRenderer.Text)));
            Tap(popup, "closeBtn");

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ChestCycleFinishLosePopup>(_root)) == null);
            Assert.Equal("POST", Assert.Single(_server.RequestsTo("reward/r-1")).Method);
            // The balance rose by exactly the 500 coins in the message.
            Assert.Equal(before + 500, _app.Host.Run(() => balance.RealBalance));
        }

        [Fact]
        public void AChestCycleRewardPushedWhileTheMachineSpinsWaitsUntilTheSlotIsIdle()
        {
            _server.Store("clans/public/v2/users/me/clans", "{\"myClan\":{\"clanId\":\"clan-7\",\"role\":\"MEMBER\"}}");
            _server.Store("reward/r-4", "null");
            // With the state set to Machine, the popup waits for the slot instead of showing at
            // once.
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine);
            _root = ((ViewContext)_app.Resolve<ObservableViewContext>().ViewContext).View;
            // As the slot's activity component tells a spin: its popups are left until its reels stop.
            void SlotActivities(bool reelsStopped) => _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities",
                "SlotActivitiesUpdated", new BRITEVEX.EventBusExtensions.Slots.SlotActivityContext(false, false, false, false, !reelsStopped, false, reelsStopped)));

            _server.Push("messaging", "{\"id\":\"c-4\",\"type\":\"clan.chests.reward\",\"payload\":{\"rewardId\":\"r-4\"," +
                "\"rewardType\":\"NOT_ELIGIBLE\",\"coinsAmount\":500,\"currentClanPoints\":300,\"eligibleClanPoints\":1200,\"userPoints\":40,\"achievedChests\":[]}}");
            SlotActivities(reelsStopped: false);
            // After two seconds of spinning, the check only proves the popup had not shown within
            // that time.
            System.Threading.Thread.Sleep(2000);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ChestCycleFinishLosePopup>(_root)));

            // Once the reels are stopped, the queued popup shows.
            SlotActivities(reelsStopped: true);
            ChestCycleFinishLosePopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ChestCycleFinishLosePopup>(_root))) != null);
            Tap(popup, "closeBtn");
            // Closing it sends exactly one collect for r-4.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("reward/r-4").Count == 1);
        }

        [Fact]
        public void AChestCycleRewardWhoseCollectFailsTellsTheConnectionIsLostAndCreditsNothing()
        {
            // The chests server has nothing for the reward's collect (it answers 404).
            _server.Store("clans/public/v2/users/me/clans", "{\"myClan\":{\"clanId\":\"clan-7\",\"role\":\"MEMBER\"}}");
            // Nothing is stored for reward/r-2, so the collect gets no success answer.
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby);
            _root = ((ViewContext)_app.Resolve<ObservableViewContext>().ViewContext).View;
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var before = balance.RealBalance;
            _server.Push("messaging", "{\"id\":\"c-2\",\"type\":\"clan.chests.reward\",\"payload\":{\"rewardId\":\"r-2\"," +
                "\"rewardType\":\"NOT_ELIGIBLE\",\"coinsAmount\":500,\"currentClanPoints\":300,\"eligibleClanPoints\":1200,\"userPoints\":40,\"achievedChests\":[]}}");
            ChestCycleFinishLosePopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ChestCycleFinishLosePopup>(_root))) != null);

            Tap(popup, "closeBtn");

            GenericErrorPopup error = null;
            FeatureLogin.WaitUntil(() => (error = _app.Host.Run(() => FeatureLogin.Find<GenericErrorPopup>(_root))) != null);
            // The error popup's title reads "Connection lost".
            Assert.Equal("Connection lost", _app.Host.Run(() => error.Title.Text));
            Tap(error, "btn_ok");
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ChestCycleFinishLosePopup>(_root)) == null);
            // The balance stays as before: no coins on a failed collect.
            Assert.Equal(before, _app.Host.Run(() => balance.RealBalance));
        }

        [Fact]
        public void AChestCycleWonPushedByTheServerShowsTheChestWithTheBundlesSkusWhoseCollectCreditsTheCoins()
        {
            _server.Store("clans/public/v2/users/me/clans", "{\"myClan\":{\"clanId\":\"clan-7\",\"role\":\"MEMBER\"}}");
            _server.Store("reward/r-3", "null");
            _server.Store("img/chest.png", "png");
            // The assets answer is a one-entry array holding the chest-1 pack with its image and
            // name.
            _server.Store("assets", "[" + TextPack("chest-1", ("ChestUnLocked", _server.BaseUrl + "img/chest.png"), ("ClanChestName", "Gold Chest")) + "]");
            // Bundle b-3 has a single SKU unit, which fills one reward slot.
            _server.Store("bundles", "[{\"id\":\"b-3\",\"name\":\"Chest\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":700}}]}]");
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby);
            _root = ((ViewContext)_app.Resolve<ObservableViewContext>().ViewContext).View;
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var before = balance.RealBalance;

            // The clan won the cycle's chest: the server pushes the player's reward, coins and a bundle.
            _server.Push("messaging", "{\"id\":\"c-3\",\"type\":\"clan.chests.reward\",\"payload\":{\"rewardId\":\"r-3\",\"rewardType\":\"ELIGIBLE\"," +
                "\"coinsAmount\":2000,\"bundleId\":\"b-3\",\"currentClanPoints\":1300,\"eligibleClanPoints\":1200,\"userPoints\":40," +
                "\"achievedChests\":[{\"assetId\":\"chest-1\",\"fromUserPoints\":0}]}}");

            ChestCycleFinishWinPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ChestCycleFinishWinPopup>(_root))) != null);
            // The bundle's one SKU fills the first reward slot; the other slots are taken away.
            Assert.Equal((false, true), _app.Host.Run(() => (popup._additionalRewardItem0.Hidden, popup._additionalRewardItem1.Hidden)));
            Tap(popup, "openChestBtn");
            // Opening the chest shows the coins, and the wait holds until the text reads "2,000".
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._coinsRewardTxt.TextLineRenderer.Text) == "2,000");
            Tap(popup, "closeBtn");

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ChestCycleFinishWinPopup>(_root)) == null);
            Assert.Equal("POST", Assert.Single(_server.RequestsTo("reward/r-3")).Method);
            // The balance rose by coinsAmount, 2000.
            Assert.Equal(before + 2000, _app.Host.Run(() => balance.RealBalance));
        }

        [Fact]
        public void AChallengePostOnTheWallOpensTheClansChallengeArenaWithItsProgress()
        {
            // 20 of 50 means the challenge is still running.
            var arena = OpenChallengeArena("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":20");

            Assert.Equal("Spin Marathon", _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(arena, "headerTxt").TextLineRenderer.Text));
            // The arena read challenge ch-1 of clan-1.
            Assert.NotEmpty(_server.RequestsTo("clan_challenges/v2/clan/clan-1/challenges/ch-1"));
        }

        [Fact]
        public void TheArenaOfACompletedChallengeCollectsItsRewardAndCreditsItsCoins()
        {
            // The collect answers with a bundle of 9000.
            _server.Store("clan_challenges/v2/collect", "{\"id\":\"b-1\",\"name\":\"Final\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":9000}}]}");
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var before = balance.RealBalance;
            // 50 of 50 reaches the reward at position 50, which OpenChallengeArena stores as r-1.
            var arena = OpenChallengeArena("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":50");

            Tap(arena, "centralBtn");

            FeatureLogin.WaitUntil(() => _server.RequestsTo("clan_challenges/v2/collect").Count == 1);
            // The reward id is looked for in the body and query together, so either way of sending
            // it passes.
            Assert.Contains("r-1", _server.RequestsTo("clan_challenges/v2/collect")[0].Body + _server.RequestsTo("clan_challenges/v2/collect")[0].Query);
            // The balance reaches before plus 9000, the amount in the collect's bundle.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => balance.RealBalance) == before + 9000);
        }

        [Fact]
        public void AChallengeBonusPostOnTheWallIsCollectedAndCreditsItsCoins()
        {
            // The same bundle answers both the bundle list and the collect, so the post shows what
            // the collect then credits: 700.
            const string bundle = "{\"id\":\"9\",\"name\":\"Reward\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":700}}]}";
            _server.Store("bundles", "[" + bundle + "]");
            _server.Store("clan_challenges/v2/collect", bundle);
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var before = balance.RealBalance;
            // The payload's rewardId r-1, bundleId 9 and rewardAssetId 66 match the stored bundle
            // and the "66" text pack.
            var post = OpenWallWith<WallChallengeBonusMessageItem>("{\"messageId\":\"m-cb\",\"channel\":\"COMMON\",\"messageType\":\"ChallengesBonusEvent\"," +
                    "\"timestampMs\":600,\"assetId\":\"post-art\",\"payload\":{\"challengeId\":\"ch-1\",\"assetId\":55,\"endTs\":3601000,\"expirationTs\":7201000," +
                    "\"rewardId\":\"r-1\",\"bundleId\":9,\"rewardAssetId\":66}}",
                TextPack("post-art", ("ChallengeMessageHeadLine", "Spin together"), ("ChallengeMessageSubtitle", "All of us"), ("ChallengeMessageButtonName", "Collect"),
                    ("ChallengeMessageNotificationTitleTemplate", "t"), ("ChallengeMessageNotificationSubtitle", "s")),
                TextPack("55", ("ChallengeArenaHeader", "Spin Marathon")),
                TextPack("66", ("ChallengeRewardCustomImage", "http://cdn/chest.png")));

            // The post shows the reward's own picture (ClansChallenges' reward image provider).
            Assert.Equal("http://cdn/chest.png", _app.Host.Run(() => post._skuItemIcon.Children.OfType<SF.Common.UI.Controls.V3.WebImageNode>().Single().Url));

            Tap(post, "collectBtn");

            FeatureLogin.WaitUntil(() => _server.RequestsTo("clan_challenges/v2/collect").Count == 1);
            var collect = _server.RequestsTo("clan_challenges/v2/collect")[0];
            Assert.Contains("r-1", collect.Body + collect.Query);
            // The collect names both the reward and the clan.
            Assert.Contains("clan-1", collect.Body + collect.Query);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => balance.RealBalance) == before + 700);
        }

        /// <summary>
        /// A challenge bonus post whose collect failed, shown again as a new post comes to the wall, shows the failure with
        /// its countdown hidden.
        /// </summary>
        [Fact]
        public void AChallengeBonusPostWhoseCollectFailedShowsNoCountdownOnceShownAgain()
        {
            _server.Store("bundles", "[{\"id\":\"9\",\"name\":\"Reward\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":700}}]}]");
            // The collect fails once with 500.
            _server.Enqueue("clan_challenges/v2/collect", 500);
            var post = OpenWallWith<WallChallengeBonusMessageItem>("{\"messageId\":\"m-cb\",\"channel\":\"COMMON\",\"messageType\":\"ChallengesBonusEvent\"," +
                    "\"timestampMs\":600,\"assetId\":\"post-art\",\"payload\":{\"challengeId\":\"ch-1\",\"assetId\":55,\"endTs\":3601000,\"expirationTs\":7201000," +
                    "\"rewardId\":\"r-1\",\"bundleId\":9,\"rewardAssetId\":66}}",
                TextPack("post-art", ("ChallengeMessageHeadLine", "Spin together"), ("ChallengeMessageSubtitle", "All of us"), ("ChallengeMessageButtonName", "Collect"),
                    ("ChallengeMessageNotificationTitleTemplate", "t"), ("ChallengeMessageNotificationSubtitle", "s")),
                TextPack("55", ("ChallengeArenaHeader", "Spin Marathon")),
                TextPack("66", ("ChallengeRewardCustomImage", "http://cdn/chest.png")));
            // The countdown is visible before the collect.
            Assert.False(_app.Host.Run(() => post._timerToExpire.Hidden));

            Tap(post, "collectBtn");
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clan_challenges/v2/collect").Count == 1);

            // Anna posts (again, until the wall shows the bonus post again with its failure).
            var posted = 0;
            // Each pass pushes a fresh text post with its own id and timestamp (701, 702 and so
            // on), then pauses for 200 ms, until the bonus post's subtitle turns red as it shows
            // again with its failure.
            FeatureLogin.WaitUntil(() =>
            {
                posted++;
                _server.Push("messaging", "{\"id\":\"w" + posted + "\",\"type\":\"wall.messages\",\"payload\":{\"wallId\":\"clan-1\",\"serverTimestampMs\":1000," +
                    "\"messages\":[{\"messageId\":\"m-" + posted + "\",\"channel\":\"COMMON\",\"messageType\":\"UserText\",\"timestampMs\":" + (700 + posted) +
                    ",\"senderUserId\":5,\"textBody\":\"Hi\"}]}}");
                System.Threading.Thread.Sleep(200);
                return _app.Host.Run(() => post._subtitleTxt.TransformModel.Color.Equals(Monosyne.Color.Red));
            });
            // Once shown again, the post's countdown is hidden.
            Assert.True(_app.Host.Run(() => post._timerToExpire.Hidden));
        }

        [Fact]
        public void TheArenaOfARunningChallengeHandsItsCallToActionToTheInApps()
        {
            var actions = new System.Collections.Concurrent.ConcurrentQueue<object>();
            // The using block ends the subscription before the asserts run, so later messages are
            // not counted.
            using (_app.Resolve<IEventBusService>().Subscribe<EventBus.Extensions.RemoteApi.GuidableObject<EventBus.Extensions.RemoteApi.PayloadWithFactory>>(
                       "InApps", "HandleInAppAction", r => actions.Enqueue(r.Payload.PayLoad)))
            {
                var arena = OpenChallengeArena("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":20");

                Tap(arena, "centralBtn");

                FeatureLogin.WaitUntil(() => !actions.IsEmpty);
            }
            // Exactly one action, and it is a user message model.
            var message = Assert.IsType<BRITEVEX.InApp.API.Model.UserMessageModel>(actions.Single());
            // The action type and data come from the challenge's "55" pack.
            Assert.Equal(("DEEP_LINK", "slots://lobby"), (message.Data.Action.ToString(), message.Data.ActionData));
        }

        /// <summary>
        /// Has the clan's challenge ch-1 (its timing and progress given) posted on the clan wall and its post tapped, and gives
        /// the challenge arena shown, its final reward (r-1 at 50, bundle b-1) and its call to action (a deep link) from the
        /// challenge's assets.
        /// </summary>
        private ClanChallengesArenaView OpenChallengeArena(string timingAndProgress)
        {
            // The timing and progress text is spliced into the challenge JSON. Its single reward,
            // r-1 at progress 50 with bundle b-1, is shared by both callers.
            _server.Store("clan_challenges/v2/clan/clan-1/challenges/ch-1", "{\"challengeId\":\"ch-1\",\"feature\":\"Arena\",\"position\":1," + timingAndProgress +
                ",\"assetId\":55,\"rewards\":[{\"bundleId\":\"b-1\",\"progressPosition\":50,\"rewardId\":\"r-1\",\"milestoneId\":1}]}");
            // Bundle b-1 is worth 9000.
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"Final\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":9000}}]}]");
            var post = OpenWallWith<WallChallengeMessageItem>("{\"messageId\":\"m-c\",\"channel\":\"COMMON\",\"messageType\":\"ChallengesEvent\"," +
                    "\"timestampMs\":600,\"assetId\":\"post-art\",\"payload\":{\"challengeId\":\"ch-1\",\"assetId\":55,\"endTs\":3601000,\"expirationTs\":7201000}}",
                TextPack("post-art", ("ChallengeMessageHeadLine", "Spin together"), ("ChallengeMessageSubtitle", "All of us"), ("ChallengeMessageButtonName", "Go"),
                    ("ChallengeMessageNotificationTitleTemplate", "t"), ("ChallengeMessageNotificationSubtitle", "s")),
                TextPack("55", ("ChallengeArenaHeader", "Spin Marathon"), ("ChallengeArenaCtaActionType", "DEEP_LINK"), ("ChallengeArenaCtaActionData", "slots://lobby"),
                    ("ChallengeArenaButtonText", "Spin")));

            // doBtn on the challenge post opens the arena.
            Tap(post, "doBtn");

            ClanChallengesArenaView arena = null;
            FeatureLogin.WaitUntil(() => (arena = _app.Host.Run(() => FeatureLogin.Find<ClanChallengesArenaView>(_root))) != null);
            return arena;
        }

        [Fact]
        public void AnOfficersInviteButtonSharesTheClansInviteLinkWithItsLogo()
        {
            _app.Resolve<DynamicConfigStore>().Set("redirector:redirect_url", "https://go.example/r");
            _server.Store("img/share.png", "png");
            // The inviteButtonAvailable item shows the invite button, and the sharing logo is an
            // image served by _server.
            _clansArt.Add(new JObject { ["name"] = "inviteButtonAvailable", ["type"] = 1, ["data"] = "show" });
            _clansArt.Add(new JObject { ["name"] = "clanSharingLogo", ["type"] = 2, ["data"] = _server.BaseUrl + "img/share.png" });
            OpenClanLobby();

            // The button is tapped again until the share is started: the lobby may still be giving it its state.
            FeatureLogin.WaitUntil(() =>
            {
                // Each pass taps and then waits one second before checking for a started share
                // activity.
                Tap(_root, "listUserBtn");
                System.Threading.Thread.Sleep(1000);
                return _app.Host.StartedActivities.Any(i => i.Action == Intent.ActionSend);
            });
            var link = _app.Game.Platform.ClipBoard.GetText();
            // The link built from the redirect URL carries join_clan_id=clan-1 and a clan_type
            // value. Only its start is checked.
            Assert.StartsWith("https://go.example/r?join_clan_id=clan-1&clan_type=", link);
            // The shared text is "Join my clan! " followed by the same link that was put on the
            // clipboard.
            Assert.Equal("Join my clan! " + link, _app.Host.StartedActivities.First(i => i.Action == Intent.ActionSend).GetStringExtra(Intent.ExtraText));
        }

        [Fact]
        public void TheNavigationsFaqPageShowsTheClanQuestions()
        {
            // More at position 2 and FAQ at position 3. The test reaches FAQ through the More
            // menu.
            _barItems.Add(new JObject { ["position"] = 2, ["type"] = "More", ["name"] = "More" });
            _barItems.Add(new JObject { ["position"] = 3, ["type"] = "FAQ", ["name"] = "FAQ" });
            // The two questions are listed with orderId 2 before 1. The test checks only that two
            // items show.
            _clansArt.Add(new JObject { ["name"] = "questions", ["type"] = 3, ["data"] = "{\"items\":[{\"orderId\":2,\"question\":\"Who leads?\",\"answer\":\"The owner\"}," +
                "{\"orderId\":1,\"question\":\"How to join?\",\"answer\":\"Tap join\"}]}" });
            OpenClanLobby();

            // The More button is tapped first, then the FAQ item in the menu it opens.
            Tap(_app.Host.Run(() => FeatureLogin.Find<ClanNavigationMoreButton>(_root)), "button");
            Tap(_app.Host.Run(() => FeatureLogin.Find<ClanNavigationMoreMenuButton>(_root)), "button");

            ClanQuestionPopup questions = null;
            FeatureLogin.WaitUntil(() => (questions = _app.Host.Run(() => FeatureLogin.Find<ClanQuestionPopup>(_root))) != null);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FindAll<ClanQuestionItem>(questions).Count) == 2);
        }

        [Fact]
        public void TheNavigationsChestsPageShowsTheClansRewardPageWithTheChestsOfItsLevel()
        {
            _barItems.Add(new JObject { ["position"] = 2, ["type"] = "Chests", ["name"] = "Chests" });
            // The cycle's level starts at 1000 clan points. With 1250 total points the clan is on
            // it, and its chest-1 gives 3000 coins, shown as "3,000".
            _cycle = "{\"cycleEndTimestamp\":0,\"assetId\":\"chests-art\",\"totalPoints\":1250,\"users\":[],\"rewards\":[{\"fromClanPoints\":1000,\"chests\":[" +
                "{\"fromUserPoints\":0,\"assetId\":\"chest-1\",\"coinsAmount\":3000},{\"fromUserPoints\":100,\"assetId\":\"chest-2\",\"coinsAmount\":9000}]}]}";
            // The chests-art pack gives the page header, and the chest-1 pack gives the chest's
            // description and image.
            OpenClanLobby(TextPack("chests-art", ("RewardPageHeaderLineOne", "Clan Chests")),
                TextPack("chest-1", ("RewardPageChestDescription", "Gold for all"), ("ChestUnLocked", "http://cdn/chest-1.png")));

            // The Chests button is picked out by its name among the bar buttons.
            Tap(_app.Host.Run(() => FindAll<ClanNavigationBarButton>(_root).First(b => b._nameTxt.Text == "Chests")), "button");

            ClanRewardPagePopup page = null;
            FeatureLogin.WaitUntil(() => (page = _app.Host.Run(() => FeatureLogin.Find<ClanRewardPagePopup>(_root))) != null);
            Assert.Equal(("Clan Chests", "Gold for all", "3,000"), _app.Host.Run(() =>
                (page._headerTitleTxt.TextLineRenderer.Text, page._headerTxt.TextLineRenderer.Text, page._coinsRewardTxt.TextLineRenderer.Text)));
            // Both chests of the level are listed.
            Assert.Equal(2, _app.Host.Run(() => FindAll<ClanRewardChestItemView>(page).Count));
        }

        [Fact]
        public void TheLobbysChestPanelShowsTheClansPointsToTheChestAndItsRewardButtonOpensTheRewardPage()
        {
            _barItems.Add(new JObject { ["position"] = 2, ["type"] = "Chests", ["name"] = "Chests" });
            // The only level starts at 2000 points, so 1250 points show as "1,250/2,000".
            _cycle = "{\"cycleEndTimestamp\":0,\"totalPoints\":1250,\"users\":[],\"rewards\":[{\"fromClanPoints\":2000,\"chests\":[" +
                "{\"fromUserPoints\":0,\"assetId\":\"chest-1\",\"coinsAmount\":3000}]}]}";
            OpenClanLobby();

            ClanChestsLobbyView panel = null;
            FeatureLogin.WaitUntil(() => (panel = _app.Host.Run(() => FeatureLogin.Find<ClanChestsLobbyView>(_root))) != null &&
                _app.Host.Run(() => panel._clanPointsTxt.TextLineRenderer.Text) == "1,250/2,000");
            // The panel's reward button opens the reward page.
            Tap(panel, "rewardBtn");

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ClanRewardPagePopup>(_root)) != null);
        }

        /// <summary>
        /// Collects, depth first, every node of type T in the subtree, starting with the node
        /// itself. Children are visited in their order, so the list follows the tree's order. A
        /// node that is not a ContainerNode has no children, and the walk stops there.
        /// </summary>
        private static List<T> FindAll<T>(AbstractNode node) where T : AbstractNode
        {
            var found = new List<T>();
            // The given node counts too. For example, FindAll<ClanItemView>(item) on a row gives
            // that row itself.
            if (node is T match)
                found.Add(match);
            // A node that is not a ContainerNode makes the cast give null, and the empty sequence
            // ends the walk at that node.
            foreach (var child in (node as ContainerNode)?.Children ?? Enumerable.Empty<AbstractNode>())
                found.AddRange(FindAll<T>(child));
            return found;
        }

        /// <summary>
        /// The app is disposed before the server, then the content folder it was pointed at in the
        /// constructor is deleted together with everything in it.
        /// </summary>
        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Directory.Delete(_content, true);
        }
    }
}
