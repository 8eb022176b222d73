/*
 * Runs Odnoklassniki sign-in and API calls through the app's IOdnoklassniki against a per-instance
 * test server. The constructor points the network's base URL at that server before the app starts,
 * then writes the app id and keys into DynamicConfigStore. Each test registers a player, signs in
 * through the in-app browser, and then calls IOdnoklassniki directly or resolves ISocialNetwork
 * features in an "Authenticated" scope. Assertions read the server's record of valid tokens,
 * refreshes, requests and posts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Browser.Ng;
using BRITEVEX.Social.Odnoklassniki;
using BRITEVEX.Social.Odnoklassniki.Bootstrap;
using DynamicConfig;
using Odnoklassniki.Api;
using Odnoklassniki.Api.Exceptions;
using Odnoklassniki.Model.Session;
using SF.Common.SocialNetwork;
using SF.Common.ThridParty;
using SocialNetwork;
using SocialNetwork.Features;
using SocialNetworks;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Odnoklassniki from the running program: 021's client through 105's chain (IOdnoklassniki), its OAuth code flow
    /// in the in-app browser and its REST calls answered by the network's stand-in, and 117's features through 135's
    /// registry in the "Authenticated" scope, opened as the login opens it for an Odnoklassniki player.
    /// </summary>
    [Collection("App")]
    public sealed class OdnoklassnikiTests : IDisposable
    {
        /// <summary>
        /// Also the key the session storage is read with after sign-in and logout.
        /// </summary>
        private const string AppId = "ok-512";
        private readonly OdnoklassnikiStandIn _network = OdnoklassnikiStandIn.Start();
        private readonly TestApp _app;

        public OdnoklassnikiTests()
        {
            // Set before TestApp.Start so the started app sends its OAuth and REST traffic to this
            // server.
            Environment.SetEnvironmentVariable("GAME_SETTING_social_odnoklassniki_base_url", _network.BaseUrl);
            _app = TestApp.Start();
            var config = _app.Resolve<DynamicConfigStore>();
            // Written after start but before any test resolves IOdnoklassniki, so every sign-in
            // sees the app id and both keys.
            config.Set("odnoklassniki:app_id", AppId);
            config.Set("odnoklassniki:public_key", "CBA-public");
            config.Set("odnoklassniki:private_key", "ok-secret");
        }

        public void Dispose()
        {
            _app.Dispose();
            _network.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_social_odnoklassniki_base_url", null);
        }

        /// <summary>
        /// Ivan is marked as using the app and online and Lena is not, while GetFriends is expected
        /// to return both. Full names are "First Last".
        /// </summary>
        private static SocialAccount Olga() => new SocialAccount
        {
            Id = "9001", FirstName = "Olga", LastName = "Pak", Age = "31",
            Friends =
            {
                new SocialAccount { Id = "9002", FirstName = "Ivan", LastName = "Sid", UsesApp = true, Online = true },
                new SocialAccount { Id = "9003", FirstName = "Lena", LastName = "Gor" }
            }
        };

        /// <summary>
        /// A child scope tagged "Authenticated", holding the signed-in module's registrations.
        /// Callers dispose it with using.
        /// </summary>
        private ILifetimeScope SignedInScope() =>
            _app.Container.BeginLifetimeScope("Authenticated", b => new AuthenticatedAsOdnoklassnikiUserModule().Register(b));

        [Fact]
        public async Task Signs_in_in_the_browser_and_reads_the_player_and_friends_through_the_registry()
        {
            _network.RegisterPlayer(Olga());
            var dialogs = new List<string>();
            // Exactly one login dialog lifecycle provider is expected among all those registered.
            var provider = _app.Resolve<IEnumerable<IThirdPartyDialogLifecycleEventProvider>>().OfType<OdnoklassnikiLoginDialogLifecycleEventProvider>().Single();
            provider.DialogOpening.Fired += () => { dialogs.Add("opening"); return Task.CompletedTask; };
            provider.DialogClosed.Fired += () => { dialogs.Add("closed"); return Task.CompletedTask; };

            var session = await _app.Resolve<IOdnoklassniki>().Authorize();

            Assert.Contains(session.AccessToken.Token, _network.ValidTokens);
            // Each dialog event fires once, opening before closed.
            Assert.Equal(new[] { "opening", "closed" }, dialogs);
            using (var scope = SignedInScope())
            {
                var userApi = scope.Resolve<ISocialNetwork>().Get<ISocialUserApiFeature>();
                var me = await userApi.GetMe();
                // The age set on the account leaves the gender at Gender.Unknown, and the access
                // token comes from the session just created.
                Assert.Equal(("9001", "Olga", "Olga Pak", Gender.Unknown, session.AccessToken.Token), (me.Id, me.FirstName, me.Name, me.Gender, me.AccessToken));
                var friends = await userApi.GetFriends();
                Assert.Equal(new[] { ("9002", "Ivan Sid"), ("9003", "Lena Gor") }, friends.Select(f => (f.Id, f.FullName)));
            }
        }

        [Fact]
        public async Task The_player_without_an_account_closes_the_sign_in_page_as_a_cancel()
        {
            // With no registered player, the sign-in page can only be closed, which surfaces as
            // UserCanceled with no token issued.
            var error = await Assert.ThrowsAsync<SocialNetworkException>(() => _app.Resolve<IOdnoklassniki>().Authorize());

            Assert.Equal(SocialErrorType.UserCanceled, error.ErrorType);
            Assert.Empty(_network.ValidTokens);
        }

        [Fact]
        public async Task A_call_with_an_expired_session_refreshes_it_first()
        {
            _network.RegisterPlayer(Olga());
            // A zero lifetime makes the first token expire at once. The lifetime is raised before
            // the next call so the refreshed token stays valid.
            _network.TokenLifetime = TimeSpan.Zero;
            var odnoklassniki = _app.Resolve<IOdnoklassniki>();
            var expired = await odnoklassniki.Authorize();
            _network.TokenLifetime = TimeSpan.FromHours(1);

            var user = await odnoklassniki.GetCurrentUser();

            Assert.Equal("9001", user.Id);
            // Exactly one refresh happened, and only one authorize request was made, so the
            // refresh did not reopen the browser.
            Assert.Equal(1, _network.Refreshes);
            var refreshed = await odnoklassniki.GetCurrentSession();
            Assert.NotEqual(expired.AccessToken.Token, refreshed.AccessToken.Token);
            // Only the refreshed token remains valid on the server.
            Assert.Equal(new[] { refreshed.AccessToken.Token }, _network.ValidTokens);
            Assert.Single(_network.RequestsTo("connect.ok.ru/oauth/authorize"));
        }

        [Fact]
        public async Task After_logout_every_call_is_refused_until_the_player_signs_in_again()
        {
            _network.RegisterPlayer(Olga());
            var odnoklassniki = _app.Resolve<IOdnoklassniki>();
            await odnoklassniki.Authorize();
            var storage = _app.Resolve<ISessionStorage<OdnoklassnikiSession>>();
            // Sign-in stored the session under the app id; logout must remove it.
            Assert.NotNull(storage.TryLoad(AppId));

            await odnoklassniki.Logout();

            Assert.Null(storage.TryLoad(AppId));
            // Each of the four calls fails with SocialNetworkException wrapping
            // OdnoklassnikiUnauthorizedException instead of using the removed session.
            foreach (var call in new Func<Task>[] { odnoklassniki.GetCurrentUser, odnoklassniki.GetFriends, odnoklassniki.GetOnlineFriends, odnoklassniki.GetCurrentSession })
                Assert.IsType<OdnoklassnikiUnauthorizedException>((await Assert.ThrowsAsync<SocialNetworkException>(call)).InnerException);
            await odnoklassniki.Authorize();
            Assert.Equal("9001", (await odnoklassniki.GetCurrentUser()).Id);
            // Signing in again goes through the browser a second time, giving two authorize
            // requests in total.
            Assert.Equal(2, _network.RequestsTo("connect.ok.ru/oauth/authorize").Count);
        }

        [Fact]
        public async Task A_post_is_reported_done_while_invitations_are_not_offered()
        {
            _network.RegisterPlayer(Olga());
            await _app.Resolve<IOdnoklassniki>().Authorize();

            using (var scope = SignedInScope())
            {
                var network = scope.Resolve<ISocialNetwork>();

                // 117 answers a post as done without any dialog or request.
                Assert.True(await network.Get<IPostMessageFeature>().PostToWallViaDialog(new SocialPostMessage { Description = "Hi" }));
                // Invitable friends come back empty.
                Assert.Empty(await network.Get<ISocialUserApiFeature>().GetInvitableFriends(new string[0]));
                Assert.False(network.IsFeatureSupported<IAppRequestFeature>());
                Assert.False(network.IsFeatureSupported<ILogoutFeature>());
            }
            Assert.Empty(_network.Posts);
            // No REST call went to fb.do, so none of these feature calls touched the server.
            Assert.Empty(_network.RequestsTo("api.ok.ru/fb.do"));
        }
    }
}
