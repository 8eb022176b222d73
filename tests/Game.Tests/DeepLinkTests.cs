/*
 * Checks that links given to the started program reach the feature they name: an invite link
 * passed at launch, lines given on standard input, and a clan challenge's call-to-action command.
 * Every test runs Start first. Start sets the environment, starts the app with an optional launch
 * link and fills the config that the clans and wall features read. A sign-in helper then logs in
 * with the features the link needs. GiveOnStandardInputUntilShown sends a line again every three
 * seconds until the expected view or request shows up, because the controllers that answer links
 * start only after sign-in.
 */
using System;
using System.Diagnostics;
using System.IO;
using Autofac;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Clans.Arena.Challenges.Arena.Command;
using BRITEVEX.Clans.Arena.Lobby.View;
using BRITEVEX.Clans.Arena.Navigation.View;
using BRITEVEX.Clans.Arena.View.JoinClanErrorPopup;
using BRITEVEX.Dashes.View.Arena;
using BRITEVEX.Contracts.Session;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PlayerProfile.View;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.UI.ContentScroll;
using SF.Common.GameState;
using SF.Common.View;
using SF.Common.View.Communication;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The deep links of the features in the tree, given to the started program as a player's device gives them (the
    /// launch link, a line on standard input, a challenge's call to action): each reaches its feature once signed in.
    /// </summary>
    [Collection("App")]
    public sealed class DeepLinkTests : IDisposable
    {
        /// <summary>
        /// Invites to clan-1, which SignInWithClans stores on the server. The not-found test swaps
        /// the id for clan-9.
        /// </summary>
        private const string ClanInvite = "https://go.game.example/invite?join_clan_id=clan-1&clan_type=PUBLIC";

        /// <summary>
        /// A temp content root for each test, deleted in Dispose.
        /// </summary>
        private readonly string _content = Path.Combine(Path.GetTempPath(), "deep-link-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        /// <summary>
        /// Set by Start rather than the constructor, because each test picks its own launch link.
        /// </summary>
        private TestApp _app;
        private ILifetimeScope _session;

        private void Start(string link)
        {
            // Both settings must be in the environment before TestApp.Start reads them.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _content);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start(link);
            var config = _app.Resolve<DynamicConfigStore>();
            // clans-art matches the asset id that SignInWithClans stores the navigation bar under.
            // The wall path sends wall calls to the same server.
            config.Set("clans:logo_assets_id", "clans-art");
            config.Set("stage_data:wall_server_path", _server.BaseUrl + "wall/");
        }

        /// <summary>Signs in with the features, in the lobby, and gives the lobby's view.</summary>
        private AbstractNode SignInToTheLobby(params GameFeatureString[] features)
        {
            _session = FeatureLogin.LogIn(_app, _server, features).GetAwaiter().GetResult();
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby);
            // The view context is read on the host.
            return ((ViewContext)_app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext)).View;
        }

        /// <summary>Gives the link on standard input until what it opens is shown (the feature's lobby controllers, which answer it, start after sign-in).</summary>
        private T GiveOnStandardInputUntilShown<T>(string link, Func<T> shown) where T : class
        {
            T found = null;
            var clock = Stopwatch.StartNew();
            // Starts at zero, so the first round that finds nothing sends the line at once.
            var next = 0L;
            FeatureLogin.WaitUntil(() =>
            {
                // Checked before sending again, so a shown result ends the wait without another
                // line.
                if ((found = _app.Host.Run(shown)) != null)
                    return true;
                if (clock.ElapsedMilliseconds >= next)
                {
                    // The handled line's output is discarded.
                    _app.Host.HandleLine(link, TextWriter.Null);
                    // At most one line every 3000 ms of the stopwatch, within the wait's limit of
                    // 30000.
                    next = clock.ElapsedMilliseconds + 3000;
                }
                return false;
            }, 30000);
            return found;
        }

        private void SignInWithClans()
        {
            // The player has no pending clan requests. The clan, named Lions, and its single owner
            // member follow.
            _server.Store("clans/public/v2/users/me/clans", "{\"requestedClanIds\":[]}");
            _server.Store("clans/public/v2/clans/clan-1", "{\"clanId\":\"clan-1\",\"name\":\"Lions\",\"type\":\"PUBLIC\",\"memberCapacity\":50,\"memberCount\":2}");
            _server.Store("clans/public/v2/clans/clan-1/members", "{\"clanId\":\"clan-1\",\"members\":[{\"userId\":\"5\",\"userRole\":\"Owner\",\"userInfo\":{\"userName\":\"Anna\"}}]}");
            // The clan arena's navigation bar (its assets).
            var bar = new JObject { ["items"] = new JArray(new JObject { ["position"] = 0, ["type"] = "MyClan", ["name"] = "My Clan" }) };
            // The bar's JSON is stored as a string inside the asset's data entry.
            _server.Store("assets", new JArray(new JObject { ["id"] = "clans-art", ["data"] = new JArray(
                new JObject { ["name"] = "clanNavigationBar", ["type"] = 3, ["data"] = bar.ToString() }) }).ToString());
            // An empty chest cycle for clan-1.
            _server.Store("cycle/clan-1", "{\"cycleEndTimestamp\":0,\"totalPoints\":0,\"rewards\":[],\"users\":[]}");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            // A standalone login with the clans, wall and clan tournaments features.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Clans, GameFeature.Wall, GameFeature.ClanTournaments },
                GameFeatureString.ClanTournaments).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The orchestrator's root view. It is read without the host, so callers wrap it in
        /// Host.Run.
        /// </summary>
        private AbstractNode Lobby => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        private void WaitForTheClansLobby()
        {
            // First the clan lobby view, then the clan-1 fetch, which shows the lobby is for the
            // invited clan.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ClanLobbyContent>(Lobby)) != null);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans/clan-1").Count > 0);
        }

        [Fact]
        public void AClanInviteGivenAtTheStartOpensTheInvitedClansLobbyOnceSignedIn()
        {
            Start(ClanInvite);

            SignInWithClans();

            WaitForTheClansLobby();
        }

        [Fact]
        public void AClanInviteOpensTheClansLobbyWhenTheChestsServerDoesNotFindItsChests()
        {
            Start(ClanInvite);
            // Only the first cycle call gets the 404.
            _server.Enqueue("cycle/clan-1", 404, "{\"code\":\"404\",\"message\":\"Not found\"}");

            SignInWithClans();

            // The chests' 404 is answered as no chests: the lobby shows the clan read from the clans server.
            WaitForTheClansLobby();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ClanLobbyContent>(Lobby)._nameTxt.TextLineRenderer.Text) == "Lions");
            // The 404 is not retried.
            Assert.Single(_server.RequestsTo("cycle/clan-1"));
        }

        [Fact]
        public void AnInviteToAClanTheClansServerDoesNotFindShowsTheClanErrorPopup()
        {
            Start(ClanInvite.Replace("clan-1", "clan-9"));
            // clan-9's only answer is this queued 404.
            _server.Enqueue("clans/public/v2/clans/clan-9", 404, "{\"code\":\"270001\",\"message\":\"Clan not found\",\"incidentId\":\"inc-1\"}");

            SignInWithClans();

            // The not-found code (an error status's body) is the clan-not-found answer, not a failed call.
            JoinClanErrorPopup error = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => error = FeatureLogin.Find<JoinClanErrorPopup>(Lobby)) != null);
            // The clan is fetched once.
            Assert.Single(_server.RequestsTo("clans/public/v2/clans/clan-9"));

            // Once the player closes it, nothing of the clan's lobby stays open.
            _app.Host.Run(() => error._closeBtn.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ClanNavigationPopup>(Lobby)) == null);
            // Neither the lobby content nor the error popup is left in the lobby.
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ClanLobbyContent>(Lobby) ?? (AbstractNode)FeatureLogin.Find<JoinClanErrorPopup>(Lobby)));
        }

        [Fact]
        public void AChallengesCallToActionsLinkReachesTheFeatureItNames()
        {
            // No launch link, so the link comes only from the command.
            Start(null);
            SignInWithClans();

            // As the clan challenges arena's call-to-action button does.
            _app.Host.Run(() => _session.Resolve<IClanChallengesCtaCommand>().Execute(MessageAction.DEEP_LINK, ClanInvite));

            WaitForTheClansLobby();
        }

        [Fact]
        public void AnAuctionsLinkOnStandardInputShowsTheAuctionsPreviewInTheLobby()
        {
            Start(null);
            _server.Store("auctions/info", "{\"configId\":\"7\",\"status\":\"Collecting\",\"current\":{\"id\":\"vase\",\"assetId\":\"12\",\"rarity\":2," +
                "\"extraMultiplier\":0},\"ttl\":3600000,\"assetId\":\"40\",\"required\":3,\"collected\":1,\"traderLevel\":0}");
            var root = SignInToTheLobby(GameFeatureString.Auctions);

            // The link's extra parameters go along with the event. The preview is searched in the
            // lobby view returned at sign-in.
            GiveOnStandardInputUntilShown("game://open?topic=Auctions&event=OpenMainScreen&flow_id=3&coins=1000",
                () => FeatureLogin.Find<AuctionsMainScreen>(root));
        }

        [Fact]
        public void ASagaLinkOpensTheSagaMapItNames()
        {
            Start(null);
            _server.Store("saga/saga/info", "{\"ttl\":3600,\"worldConfigId\":\"w1\",\"assetId\":\"saga-w1\"}");
            _server.Store("saga/world/w1/info", "{\"worldConfigId\":\"w1\",\"assetId\":\"saga-w1\",\"islands\":[{\"islandId\":\"i1\",\"index\":0," +
                "\"status\":\"Unlocked\",\"entryType\":\"Map\",\"ttl\":3600,\"links\":[],\"availableBundles\":[],\"sagaPointsInfo\":{\"currentSagaPoints\":0,\"sagaPointsGoal\":10}}]}");
            // The map config places island i1, the one island the world info lists.
            _server.Store("assets", new JArray(new JObject { ["id"] = "saga-w1", ["data"] = new JArray(new JObject { ["name"] = "worldMapConfig", ["type"] = 3,
                ["data"] = "{\"height\":768,\"islands\":[{\"islandId\":\"i1\",\"x\":100,\"y\":200}]}" }) }).ToString());
            SignInToTheLobby(GameFeatureString.Saga);

            // The link's navigation type is the saga's Map (1).
            GiveOnStandardInputUntilShown("game://open?topic=BRITEVEX.Saga&event=OpenSagaScreen&NavigationType=1",
                () => FeatureLogin.Find<ContentScrollNode>(_app.Resolve<IObservableMachineViewContext>().ViewContext.View, "SagaMapNode"));
        }

        [Fact]
        public void ADashesLinkOpensTheArenaOnTheTabItNames()
        {
            Start(null);
            var root = SignInToTheLobby(GameFeatureString.Dashes);

            // The link's target is the arena's rewards tab (DashesDeeplink.Rewards, 2).
            var arena = GiveOnStandardInputUntilShown("game://open?topic=BRITEVEX.Dashes&event=OpenDashesArena&Deeplink=2",
                () => FeatureLogin.Find<DashesArenaScreen>(root));

            // The rewards state is reached after the screen appears, so it is waited for
            // separately.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => arena.IsScreenStateRewards));
        }

        [Fact]
        public void ALinkReachesWhatListensOnItsTopicAndEventInTheFormItListensIn()
        {
            Start(null);
            _server.Store("player_profile/info", "{\"name\":\"Bob\",\"subFeatures\":[]}");
            _server.Store("coupons/collect", "{\"token\":\"t1\",\"giftTypeId\":1,\"quantity\":5000}");
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.PlayerProfile, GameFeature.RollingOffer,
                GameFeature.RollingOfferFirstOption }, GameFeatureString.PlayerProfile).GetAwaiter().GetResult();
            // Records the offers the feature offer service triggers, so the rolling offer link can
            // be checked.
            var offers = new FeatureOfferTriggers(_session.Resolve<IFeatureOfferService>());

            // A typed event: the profile listens for a page type (Home, 0) and for a context; the page type is made.
            GiveOnStandardInputUntilShown("game://open?topic=BRITEVEX.PlayerProfile&event=OpenPlayerProfile&PageType=0",
                () => _app.Resolve<IObservableViewContext>().ViewContext.View.FindByType<PlayerProfileView>().FirstOrDefault());
            // A command: the gift coupon's collect, with its token and its type by name.
            GiveOnStandardInputUntilShown("game://open?topic=BRITEVEX.GiftCoupons&event=CollectUserGift&Token=t1&Type=Coins",
                () => _server.RequestsTo("coupons/collect").FirstOrDefault(r => r.Body.Contains("token=t1")));
            // A simple event: the rolling offer's.
            GiveOnStandardInputUntilShown("game://open?topic=RollingOffer&event=ShowRollingOffer",
                () => offers.Triggered.FirstOrDefault(o => o.Type == FeatureOfferType.RollingOffer));
        }

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            // _app is null when a test fails before Start.
            _app?.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Deletes the content root with everything in it.
            Directory.Delete(_content, true);
        }
    }
}
