/*
 * Tests the Vkontakte SDK and the social features of the started program against a
 * VkontakteStandIn. The constructor sends the network's base URL through an environment variable
 * and sets the app id in dynamic config. Login runs in the in-app browser and gives a session
 * whose token the network accepts. The features are then read through a child scope tagged
 * "Authenticated". The tests cover reading the player and friends, a silent sign-in again after
 * tokens expire and its cancel, wall posts, permission checks against the session and against the
 * network, and logout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Social.Vkontakte;
using BRITEVEX.Social.Vkontakte.Bootstrap;
using DynamicConfig;
using SF.Common.SocialNetwork;
using SF.Common.ThridParty;
using SocialNetwork;
using SocialNetwork.Features;
using SocialNetwork.Permissions;
using SocialNetwork.Vkontakte;
using SocialNetworks;
using Vkontakte;
using Vkontakte.DTOs.Input;
using Vkontakte.Exceptions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Vkontakte from the running program: 119's SDK through 106's chain (IVkontakteSdk), its implicit-grant OAuth in the
    /// in-app browser and its web API answered by the network's stand-in, and 118's features through 135's registry in
    /// the "Authenticated" scope, opened as the login opens it for a Vkontakte player.
    /// </summary>
    [Collection("App")]
    public sealed class VkontakteTests : IDisposable
    {
        /// <summary>
        /// These are the scopes asked for at login. The tests compare session permissions to this
        /// exact set, so a renewed session must keep all three.
        /// </summary>
        private const VkontaktePermissions Asked = VkontaktePermissions.Friends | VkontaktePermissions.Wall | VkontaktePermissions.Email;
        private readonly VkontakteStandIn _network = VkontakteStandIn.Start();
        private readonly TestApp _app;

        public VkontakteTests()
        {
            // This must come before TestApp.Start so the started program uses this network
            // address.
            Environment.SetEnvironmentVariable("GAME_SETTING_social_vkontakte_base_url", _network.BaseUrl);
            _app = TestApp.Start();
            // This app id is what the session later reports as its PathKey, "6100".
            _app.Resolve<DynamicConfigStore>().Set("vkontakte:app_id", "6100");
        }

        public void Dispose()
        {
            _app.Dispose();
            _network.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_social_vkontakte_base_url", null);
        }

        /// <summary>
        /// Builds a new account on each call, so a test can add Declines to its own copy. Of Vera's
        /// two friends, one is online and has a picture, and the other uses the app and has no
        /// picture.
        /// </summary>
        private static SocialAccount Vera() => new SocialAccount
        {
            Id = "700", FirstName = "Vera", LastName = "Nox", Nick = "vee", Gender = "female", City = "Perm", Country = "Russia",
            PictureUrl = "https://pics.example/vera",
            Friends =
            {
                new SocialAccount { Id = "701", FirstName = "Petr", LastName = "Ulm", Online = true, PictureUrl = "https://pics.example/petr" },
                new SocialAccount { Id = "702", FirstName = "Nina", LastName = "Orb", UsesApp = true }
            }
        };

        /// <summary>
        /// Opens a new child scope tagged "Authenticated" with the Vkontakte user module
        /// registered, as the login does. Callers dispose it through using.
        /// </summary>
        private ILifetimeScope SignedInScope() =>
            _app.Container.BeginLifetimeScope("Authenticated", b => new AuthenticatedAsVkontakteUserModule().Register(b));

        [Fact]
        public async Task Signs_in_in_the_browser_and_reads_the_player_and_friends_through_the_registry()
        {
            _network.RegisterPlayer(Vera());
            var dialogs = new List<string>();
            // Picks the one Vkontakte login dialog provider among all registered providers. Single
            // fails the test if it is missing or registered twice.
            var provider = _app.Resolve<IEnumerable<IThirdPartyDialogLifecycleEventProvider>>().OfType<VkontakteLoginDialogLifecycleEventProvider>().Single();
            provider.DialogOpening.Fired += () => { dialogs.Add("opening"); return Task.CompletedTask; };
            provider.DialogClosed.Fired += () => { dialogs.Add("closed"); return Task.CompletedTask; };

            var session = await _app.Resolve<IVkontakteSdk>().Login(Asked);

            Assert.Equal(("6100", Asked), (session.PathKey, session.VkontaktePermissions));
            Assert.Contains(session.AccessToken, _network.ValidTokens);
            // The login dialog opened and closed exactly once, in that order.
            Assert.Equal(new[] { "opening", "closed" }, dialogs);
            using (var scope = SignedInScope())
            {
                var userApi = scope.Resolve<ISocialNetwork>().Get<ISocialUserApiFeature>();
                var me = await userApi.GetMe();
                Assert.Equal(("700", "Vera", "vee", Gender.Female, "Perm", "Russia"), (me.Id, me.FirstName, me.Name, me.Gender, me.City, me.Country));
                // The avatar URL is the picture with size=100 appended, while friends get size=50
                // below. A friend with no picture keeps a null PictureUrl.
                Assert.Equal((session.AccessToken, "https://pics.example/vera?size=100"), (me.AccessToken, me.AvatarUrl));
                var friends = await userApi.GetFriends();
                Assert.Equal(new[] { ("701", "Petr Ulm", "https://pics.example/petr?size=50"), ("702", "Nina Orb", (string)null) },
                    friends.Select(f => (f.Id, f.FullName, f.PictureUrl)));
            }
        }

        [Fact]
        public async Task A_call_the_network_refuses_signs_in_again_silently_and_is_retried()
        {
            _network.RegisterPlayer(Vera());
            var sdk = _app.Resolve<IVkontakteSdk>();
            var first = await sdk.Login(Asked);
            // Invalidates every issued token, so the next API call is refused and must sign in
            // again on its own.
            _network.ExpireTokens();

            var friends = await sdk.GetCurrentUserFriends();

            Assert.Equal(new long[] { 701, 702 }, friends.Select(f => f.Id));
            // Two sign-ins in total: the explicit login and the silent one.
            Assert.Equal(2, _network.SignIns);
            var renewed = sdk.GetCurrentSession();
            Assert.NotEqual(first.AccessToken, renewed.AccessToken);
            // Only the renewed token is still valid, and it carries the same permissions as the
            // first login.
            Assert.Equal(new[] { renewed.AccessToken }, _network.ValidTokens);
            Assert.Equal(Asked, renewed.VkontaktePermissions);
        }

        [Fact]
        public async Task A_sign_in_again_that_the_player_cancels_fails_the_call_as_a_cancel()
        {
            _network.RegisterPlayer(Vera());
            var sdk = _app.Resolve<IVkontakteSdk>();
            await sdk.Login(Asked);
            _network.ExpireTokens();
            // With no registered player, the second sign-in ends as if the player cancelled it.
            _network.RegisterPlayer(null);

            var error = await Assert.ThrowsAsync<SocialNetworkException>(() => sdk.GetCurrentUserFriends());

            // The cancel is reported as the call's error rather than being retried again.
            Assert.Equal(SocialErrorType.UserCanceled, error.ErrorType);
        }

        [Fact]
        public async Task Posts_to_the_wall_with_the_link_while_invitations_are_not_offered()
        {
            _network.RegisterPlayer(Vera());
            await _app.Resolve<IVkontakteSdk>().Login(Asked);

            using (var scope = SignedInScope())
            {
                var network = scope.Resolve<ISocialNetwork>();
                Assert.True(await network.Get<IPostMessageFeature>().PostToWallViaDialog(
                    new SocialPostMessage { Title = "Big win", Description = "I won 5,000 coins", LinkUrl = "https://game.example/r?x=1" }));

                // No friends are invitable, even with an empty exclusion list, and the app request
                // feature is not offered by this network.
                Assert.Empty(await network.Get<ISocialUserApiFeature>().GetInvitableFriends(new string[0]));
                Assert.False(network.IsFeatureSupported<IAppRequestFeature>());
            }
            var post = Assert.Single(_network.Posts);
            // The post goes to the player's own wall (owner 700). The description becomes the
            // message and the link becomes the attachment.
            Assert.Equal(("700", "I won 5,000 coins", "https://game.example/r?x=1"), (post.Fields["owner_id"], post.Fields["message"], post.Fields["attachments"]));
        }

        [Fact]
        public async Task A_post_without_the_wall_scope_is_refused_by_the_network()
        {
            _network.RegisterPlayer(Vera());
            var sdk = _app.Resolve<IVkontakteSdk>();
            // Only Friends is granted, so the network refuses a wall post.
            await sdk.Login(VkontaktePermissions.Friends);

            var error = await Assert.ThrowsAsync<SocialNetworkException>(() => sdk.PostToWall("hello", null));

            // The network's error code comes through as a VkontakteException wrapped inside the
            // SocialNetworkException.
            Assert.Equal(15, ((VkontakteException)error.InnerException).Code);
            Assert.Empty(_network.Posts);
        }

        [Fact]
        public async Task Permissions_are_read_from_the_session_or_asked_of_the_network()
        {
            var vera = Vera();
            // Email is declined at the network even though the login asks for it.
            vera.Declines.Add("email");
            _network.RegisterPlayer(vera);
            await _app.Resolve<IVkontakteSdk>().Login(Asked);

            using (var scope = SignedInScope())
            {
                var features = scope.Resolve<IVkontakteFeatures>();

                // The session keeps what was asked for; the network knows the player declined the email.
                Assert.True(features.HasPermission(Permission.Email));
                // The async check asks the network, which knows about the decline, unlike the
                // synchronous check above.
                Assert.False(await features.HasPermissionAsync(Permission.Email));
                Assert.True(await features.HasPermissionAsync(Permission.Friends));
                // UserAbout counts as granted by the session, while PublicProfile is false both
                // synchronously and asynchronously.
                Assert.True(features.HasPermission(Permission.UserAbout));
                Assert.False(features.HasPermission(Permission.PublicProfile));
                Assert.False(await features.HasPermissionAsync(Permission.PublicProfile));
            }
            // There are three async checks but only two permission requests, so not every async
            // check reaches the network.
            Assert.Equal(2, _network.RequestsTo("api.vk.com/method/account.getAppPermissions").Count);
        }

        [Fact]
        public async Task Logging_out_clears_the_stored_session_and_later_calls_are_refused()
        {
            _network.RegisterPlayer(Vera());
            var sdk = _app.Resolve<IVkontakteSdk>();
            await sdk.Login(Asked);
            Assert.NotNull(sdk.GetCurrentSession());

            await sdk.Logout();

            // No session is stored after logout.
            Assert.Null(sdk.GetCurrentSession());
            var error = await Assert.ThrowsAsync<SocialNetworkException>(() => sdk.GetCurrentUserFriends());
            // The later call fails with an authorization error and does not sign in silently, so
            // SignIns stays at 1.
            Assert.IsType<UserAuthorizationFailedException>(error.InnerException);
            Assert.Equal(1, _network.SignIns);
        }
    }
}
