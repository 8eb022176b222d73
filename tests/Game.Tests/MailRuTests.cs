/*
 * Runs the Mail.ru social client end to end against _network, whose BaseUrl replaces the Mail.ru
 * base URL and which records the requests it gets and the tokens, posts and invites it holds. Each
 * test gets a fresh app: the constructor sets the URL variable, starts the app, then puts the app
 * id and private key into dynamic config. Tests first sign in through IMailRu, then open an
 * "Authenticated" child scope to reach the ISocialNetwork features and IPermissionsManager, which
 * work from the session that sign-in stored. Assertions check both what the client returns and
 * what _network saw, such as how many requests reached each endpoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Browser.Ng;
using BRITEVEX.Social.Mailru;
using BRITEVEX.Social.Mailru.Bootstrap;
using DynamicConfig;
using MailRu;
using MailRu.Model;
using SF.Common.SocialNetwork;
using SF.Common.ThridParty;
using SocialNetwork;
using SocialNetwork.Features;
using SocialNetwork.Permissions;
using SocialNetworks;
using Xunit;
using Permission = MailRu.Model.Permission;

namespace Game.Tests
{
    /// <summary>
    /// Mail.ru from the running program: 019's client through 104's chain (IMailRu), its OAuth in the in-app browser
    /// and its REST calls answered by the network's stand-in, and 116's features through 135's registry in the
    /// "Authenticated" scope, opened as the login opens it for a Mail.ru player (with 104's AuthenticatedAsMailruUserModule).
    /// </summary>
    [Collection("App")]
    public sealed class MailRuTests : IDisposable
    {
        /// <summary>
        /// Besides configuring the client, this id is the key the stored session is saved under, as
        /// the logout test reads it back.
        /// </summary>
        private const string AppId = "7001";
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own _network with no
        /// players or tokens until it registers them.
        /// </summary>
        private readonly MailRuStandIn _network = MailRuStandIn.Start();
        private readonly TestApp _app;

        public MailRuTests()
        {
            // Set before TestApp.Start so that the started app sends its Mail.ru calls to
            // _network.
            Environment.SetEnvironmentVariable("GAME_SETTING_social_mailru_base_url", _network.BaseUrl);
            _app = TestApp.Start();
            var config = _app.Resolve<DynamicConfigStore>();
            // The id and key come from dynamic config, so they can be set on the app after it has
            // started.
            config.Set("mailru:app_id", AppId);
            config.Set("mailru:private_key", "mm-secret");
        }

        public void Dispose()
        {
            _app.Dispose();
            _network.Dispose();
            // Clearing the variable stops a later test in the "App" collection from reading this
            // instance's URL.
            Environment.SetEnvironmentVariable("GAME_SETTING_social_mailru_base_url", null);
        }

        /// <summary>
        /// A player with two friends: only the first has UsesApp and Online set, so the second
        /// reads as a friend who is not an app user.
        /// </summary>
        private static SocialAccount Ann() => new SocialAccount
        {
            Id = "501", FirstName = "Ann", LastName = "Lee", Nick = "annie", Gender = "female", City = "Kazan", Country = "Russia",
            PictureUrl = "https://pics.example/ann",
            Friends =
            {
                new SocialAccount { Id = "502", FirstName = "Bob", LastName = "Ray", Nick = "bobby", UsesApp = true, Online = true, PictureUrl = "https://pics.example/bob" },
                new SocialAccount { Id = "503", FirstName = "Cid", LastName = "Orr", Nick = "cid" }
            }
        };

        /// <summary>
        /// Features resolved in this scope read the session that IMailRu.Authenticate stored, so
        /// most tests sign in before opening it.
        /// </summary>
        private ILifetimeScope SignedInScope() =>
            _app.Container.BeginLifetimeScope("Authenticated", b => new AuthenticatedAsMailruUserModule().Register(b));

        [Fact]
        public async Task Signs_in_in_the_browser_and_reads_the_player_and_friends_through_the_registry()
        {
            _network.RegisterPlayer(Ann());
            var dialogs = new List<string>();
            // Picks the Mail.ru login dialog's provider out of all registered dialog providers;
            // Single fails if there is none or more than one.
            var provider = _app.Resolve<IEnumerable<IThirdPartyDialogLifecycleEventProvider>>().OfType<MailruLoginDialogLifecycleEventProvider>().Single();
            provider.DialogOpening.Fired += () => { dialogs.Add("opening"); return Task.CompletedTask; };
            provider.DialogClosed.Fired += () => { dialogs.Add("closed"); return Task.CompletedTask; };

            var session = await _app.Resolve<IMailRu>().Authenticate();

            Assert.Equal("501", session.UserId);
            Assert.Contains(session.AccessToken.Value, _network.ValidTokens);
            // The browser page opened and closed exactly once each, in that order.
            Assert.Equal(new[] { "opening", "closed" }, dialogs);
            using (var scope = SignedInScope())
            {
                var userApi = scope.Resolve<ISocialNetwork>().Get<ISocialUserApiFeature>();
                var me = await userApi.GetMe();
                Assert.Equal(("501", "Ann", "annie", Gender.Female, "Kazan", "Russia"), (me.Id, me.FirstName, me.Name, me.Gender, me.City, me.Country));
                // The avatar URL is the account's picture URL with a size=190 query added, and the
                // player's token is passed through as well.
                Assert.Equal((session.AccessToken.Value, "https://pics.example/ann?size=190"), (me.AccessToken, me.AvatarUrl));
                var friends = await userApi.GetFriends();
                // FullName is taken from the nick and IsAppUser from UsesApp; the second friend
                // has UsesApp unset, so it maps to false.
                Assert.Equal(new[] { ("502", "bobby", true), ("503", "cid", false) }, friends.Select(f => (f.Id, f.FullName, f.IsAppUser)));
            }
        }

        [Fact]
        public async Task The_player_without_an_account_closes_the_sign_in_page_and_nothing_is_stored()
        {
            var mailRu = _app.Resolve<IMailRu>();

            // No player is registered with _network, so the sign-in page ends without an account.
            var error = await Assert.ThrowsAsync<SocialNetworkException>(() => mailRu.Authenticate());

            // 104 reports the player's cancel as an authorization error.
            Assert.Equal(SocialErrorType.Auth, error.ErrorType);
            Assert.Null(mailRu.CurrentSession);
            // The failed sign-in left no token issued.
            Assert.Empty(_network.ValidTokens);
        }

        [Fact]
        public async Task A_stored_session_that_nears_its_end_is_refreshed_without_the_sign_in_page()
        {
            _network.RegisterPlayer(Ann());
            // Sessions count as expired ten minutes before their token does.
            _network.TokenLifetime = TimeSpan.FromMinutes(5);
            var mailRu = _app.Resolve<IMailRu>();
            var first = await mailRu.Authenticate();
            // Worked case: the first token lives 5 minutes, under the 10-minute margin, so it
            // already counts as expired; the refreshed one lasts a day.
            _network.TokenLifetime = TimeSpan.FromDays(1);

            var second = await mailRu.Authenticate();

            Assert.NotEqual(first.AccessToken.Value, second.AccessToken.Value);
            Assert.Equal(new[] { second.AccessToken.Value }, _network.ValidTokens);
            // Only the first sign-in went through the authorize page; the single token request is
            // the refresh, and only the new token stays valid.
            Assert.Single(_network.RequestsTo("connect.mail.ru/oauth/authorize"));
            Assert.Single(_network.RequestsTo("appsmail.ru/oauth/token"));
            // The refreshed session keeps the scopes of the first one.
            Assert.Equal(first.Permissions, second.Permissions);
        }

        [Fact]
        public async Task Posts_to_the_players_guestbook_through_the_registry()
        {
            _network.RegisterPlayer(Ann());
            await _app.Resolve<IMailRu>().Authenticate();

            using (var scope = SignedInScope())
            {
                var posted = await scope.Resolve<ISocialNetwork>().Get<IPostMessageFeature>().PostToWallViaDialog(new SocialPostMessage
                {
                    Title = "Big win", Description = "I won 5,000 coins", Caption = "Join me", LinkUrl = "https://game.example/r?x=1"
                });

                Assert.True(posted);
            }
            var post = Assert.Single(_network.Posts);
            Assert.Equal("501", post.AuthorId);
            // Maps Description to "description", Title to "title", Caption to "user_text" and
            // LinkUrl to "link1_href".
            Assert.Equal(("I won 5,000 coins", "Big win", "Join me", "https://game.example/r?x=1"),
                (post.Fields["description"], post.Fields["title"], post.Fields["user_text"], post.Fields["link1_href"]));
        }

        [Fact]
        public async Task A_post_without_the_guestbook_scope_is_refused_before_it_reaches_the_network()
        {
            _network.RegisterPlayer(Ann());
            var mailRu = _app.Resolve<IMailRu>();
            // Signs in with the photos scope only, leaving out the guestbook one.
            await mailRu.Authenticate(new[] { Permission.Photos });

            var error = await Assert.ThrowsAsync<SocialNetworkException>(() => mailRu.PostToWall("hello"));

            Assert.Equal(SocialErrorType.NetworkError, error.ErrorType);
            // The refusal happens before any platform API call reaches _network.
            Assert.Empty(_network.RequestsTo("www.appsmail.ru/platform/api"));
        }

        [Fact]
        public async Task Invites_the_friends_the_player_picks_in_the_popup_and_offers_no_app_requests()
        {
            var ann = Ann();
            // The player's invite list names the third account, so the invite popup sends an
            // invite to it.
            ann.Invites.Add("503");
            _network.RegisterPlayer(ann);
            var mailRu = _app.Resolve<IMailRu>();
            await mailRu.Authenticate();

            // The popup ends only when the player closes it, which the client reports as a cancel.
            var error = await Assert.ThrowsAsync<SocialNetworkException>(() => mailRu.InviteFriend());

            Assert.Equal(SocialErrorType.Auth, error.ErrorType);
            var invite = Assert.Single(_network.Invites);
            Assert.Equal(("501", "503"), (invite.FromId, invite.ToId));
            using (var scope = SignedInScope())
                Assert.False(scope.Resolve<ISocialNetwork>().IsFeatureSupported<IAppRequestFeature>());
        }

        [Fact]
        public async Task The_permissions_manager_reads_the_session_and_requests_by_signing_in()
        {
            _network.RegisterPlayer(Ann());
            await _app.Resolve<IMailRu>().Authenticate();

            using (var scope = SignedInScope())
            {
                var permissions = scope.Resolve<IPermissionsManager>();

                // Mail.ru has no feed or public profile permission: both always count as granted, without asking.
                Assert.Equal(new[] { SocialNetwork.Permissions.Permission.PublishToFeed, SocialNetwork.Permissions.Permission.PublicProfile },
                    permissions.GetGrantedPermissions());
                Assert.True(await permissions.HasPermissionAsync(SocialNetwork.Permissions.Permission.PublishToFeed));
                Assert.Empty(_network.RequestsTo("www.appsmail.ru/platform/api"));
                // The request returns the same list as GetGrantedPermissions, and the authorize
                // page still has only the sign-in's single visit.
                var granted = await permissions.RequestPermissionsAsync(SocialNetwork.Permissions.Permission.PublicProfile);
                Assert.Equal(permissions.GetGrantedPermissions(), granted);
                Assert.Single(_network.RequestsTo("connect.mail.ru/oauth/authorize"));
            }
        }

        [Fact]
        public async Task A_permission_request_the_player_cancels_grants_nothing()
        {
            // No sign-in and no registered player: the request's sign-in ends in a cancel, and
            // even the pair that counts as always granted is absent with no session.
            using (var scope = SignedInScope())
            {
                var granted = await scope.Resolve<IPermissionsManager>().RequestPermissionsAsync(SocialNetwork.Permissions.Permission.Friends);

                Assert.Empty(granted);
                Assert.Empty(scope.Resolve<IPermissionsManager>().GetGrantedPermissions());
            }
        }

        [Fact]
        public async Task Logging_out_clears_the_stored_session_and_later_calls_are_refused()
        {
            _network.RegisterPlayer(Ann());
            var mailRu = _app.Resolve<IMailRu>();
            await mailRu.Authenticate();
            // The named storage holds the session under the app id, so this checks that sign-in
            // saved it.
            var storage = _app.Container.ResolveNamed<ISessionStorage<Session>>("mm-session-storage");
            Assert.NotNull(storage.TryLoad(AppId));

            await mailRu.Logout();

            Assert.Null(mailRu.CurrentSession);
            Assert.Null(storage.TryLoad(AppId));
            // Once logged out, calls that need a session throw, and signing in again goes back
            // through the authorize page, making two visits in all.
            await Assert.ThrowsAsync<SocialNetworkException>(() => mailRu.GetCurrentUser());
            await mailRu.Authenticate();
            Assert.Equal(2, _network.RequestsTo("connect.mail.ru/oauth/authorize").Count);
        }
    }
}
