/*
 * Checks Facebook sign-in, profile, friends and permissions as resolved from the program's
 * container. The SDK's state is reset before the app starts and after it is disposed, so no
 * account or token carries over between tests. Each test registers an account whose accepted
 * permissions it chooses and authenticates with cached tokens ignored. It then reads through
 * IFacebook directly or through the ISocialNetwork registry.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Com.Facebook;
using DynamicConfig;
using Facebook.Common;
using Facebook.Common.Exceptions;
using SocialNetwork;
using SocialNetwork.Features;
using SocialNetwork.Permissions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Facebook from the running program: 004's AndroidFacebook (as IFacebook, through 133's FacebookModule chain) over
    /// the SDK stand-in, and 136's features through 135's registry (ISocialNetwork). The player's Facebook account is
    /// given to the SDK stand-in by each test; without it no login succeeds.
    /// </summary>
    [Collection("App")]
    public sealed class FacebookTests : IDisposable
    {
        private readonly TestApp _app;

        public FacebookTests()
        {
            // Reset before the app starts, so no account or token left by another test is seen.
            FacebookSdkStandIn.Reset();
            _app = TestApp.Start();
        }

        public void Dispose()
        {
            _app.Dispose();
            FacebookSdkStandIn.Reset();
        }

        /// <summary>
        /// Every friend shares the last name Doe; usesApp decides whether the friend counts as
        /// playing.
        /// </summary>
        private static FacebookAccount Friend(string id, string first, bool usesApp) =>
            new FacebookAccount { Id = id, Name = first + " Doe", FirstName = first, LastName = "Doe", UsesApp = usesApp };

        /// <summary>
        /// The account accepts only the permissions passed in, and has two friends, of whom only
        /// the first uses the app.
        /// </summary>
        private static FacebookAccount Ann(params string[] accepts) => new FacebookAccount
        {
            Id = "100",
            Name = "Ann Lee",
            FirstName = "Ann",
            LastName = "Lee",
            Email = "ann@example.com",
            Gender = "female",
            AcceptedPermissions = accepts.ToHashSet(),
            Friends = { Friend("200", "Bob", usesApp: true), Friend("300", "Cid", usesApp: false) }
        };

        [Fact]
        public async Task SignsInReadsTheProfileAndTheFriendsWhoPlay()
        {
            FacebookSdkStandIn.RegisterUser(Ann("public_profile", "email", "user_friends"));
            var facebook = _app.Resolve<IFacebook>();

            var user = await facebook.Authenticate(new[] { "public_profile", "email", "user_friends" }, ignoreCachedToken: true);

            // The counts follow the account: two friends in all, one using the app, and only that
            // one comes back from GetFriends below.
            Assert.Equal(("100", "Ann Lee", "ann@example.com"), (user.Id, user.Name, user.Email));
            Assert.Equal((2, 1), (user.FriendsCount, user.FriendsInAppCount));
            // After login the user's token is the SDK's current access token.
            Assert.Equal(AccessToken.CurrentAccessToken.Token, user.AccessToken.Token);
            // Sorted, so the order in which permissions are granted does not affect the check.
            Assert.Equal(new[] { "email", "public_profile", "user_friends" }, facebook.GrantedPermissions.OrderBy(p => p));
            var friend = Assert.Single(await facebook.GetFriends());
            Assert.Equal(("200", "Bob Doe"), (friend.Id, friend.FullName));
        }

        [Fact]
        public async Task TheRegistryServesTheFacebookFeaturesAndRefusesOthers()
        {
            FacebookSdkStandIn.RegisterUser(Ann("public_profile", "user_gender"));
            await _app.Resolve<IFacebook>().Authenticate(new[] { "public_profile", "user_gender" }, ignoreCachedToken: true);
            var network = _app.Resolve<ISocialNetwork>();

            // For a feature the registry offers, TryGetFeature and Get return the same instance.
            Assert.True(network.TryGetFeature(out ISocialUserApiFeature userApi));
            Assert.Same(userApi, network.Get<ISocialUserApiFeature>());
            var me = await userApi.GetMe();
            Assert.Equal(("100", "Ann", SocialNetwork.Features.Gender.Female), (me.Id, me.FirstName, me.Gender));
            Assert.Equal(AccessToken.CurrentAccessToken.Token, me.AccessToken);
            // The avatar URL is built from the user's id on the Graph API host.
            Assert.Contains("graph.facebook.com/100/picture", me.AvatarUrl);

            // For a feature the registry does not offer, TryGetFeature gives false and null, and
            // Get throws NotSupportedException.
            Assert.False(network.TryGetFeature(out IUnofferedFeature unoffered));
            Assert.Null(unoffered);
            Assert.Throws<NotSupportedException>(() => network.Get<IUnofferedFeature>());
        }

        [Fact]
        public async Task APlayerWhoDoesNotShareGenderStillReadsAsOther()
        {
            FacebookSdkStandIn.RegisterUser(Ann("public_profile"));
            // Authenticates with no permission list; the account accepts only public_profile, so
            // no gender is shared, and GetMe is expected to read Gender.Other.
            await _app.Resolve<IFacebook>().Authenticate(ignoreCachedToken: true);

            var me = await _app.Resolve<ISocialNetwork>().Get<ISocialUserApiFeature>().GetMe();

            Assert.Equal(SocialNetwork.Features.Gender.Other, me.Gender);
        }

        [Fact]
        public async Task FriendsArePagedThroughToTheLastPage()
        {
            // The friends limit is set to 2 before the account with five friends signs in, so
            // reading all of them takes more than one page; all five must come back in order.
            _app.Resolve<DynamicConfigStore>().Set("facebook:FriendsLimit", 2);
            var ann = Ann("public_profile", "user_friends");
            ann.Friends = Enumerable.Range(1, 5).Select(i => Friend("20" + i, "F" + i, usesApp: true)).ToList();
            FacebookSdkStandIn.RegisterUser(ann);
            var facebook = _app.Resolve<IFacebook>();

            var user = await facebook.Authenticate(new[] { "public_profile", "user_friends" }, ignoreCachedToken: true);
            var friends = await _app.Resolve<ISocialNetwork>().Get<ISocialUserApiFeature>().GetFriends();

            // All five friends use the app, so the in-app count must cover every page too.
            Assert.Equal(5, user.FriendsInAppCount);
            Assert.Equal(new[] { "201", "202", "203", "204", "205" }, friends.Select(f => f.Id));
        }

        [Fact]
        public async Task FriendsAreRefusedWhenThePlayerDeclinedThem()
        {
            FacebookSdkStandIn.RegisterUser(Ann("public_profile"));
            var facebook = _app.Resolve<IFacebook>();

            // The login asks for user_friends, which the account does not accept.
            await facebook.Authenticate(new[] { "public_profile", "user_friends" }, ignoreCachedToken: true);

            Assert.False(await _app.Resolve<IPermissionsManager>().HasPermissionAsync(Permission.Friends));
            var refused = await Assert.ThrowsAsync<FacebookNoPermissionException>(() => facebook.GetFriends());
            // The exception names the missing permission.
            Assert.Equal(new[] { "user_friends" }, refused.Permissions);
        }

        /// <summary>
        /// Used as a feature that the registry is expected not to offer.
        /// </summary>
        public interface IUnofferedFeature
        {
        }
    }
}
