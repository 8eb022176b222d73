/*
 * Runs sharing end to end in the started app with the Vkontakte base URL pointed at a local
 * network object that records requests and posts. Each test opens an "Authenticated" lifetime
 * scope, resolves ISharingService from it and shares BigWinSharing, either by calling Share
 * directly or by sending a "Share" command over the bus through GenericCommandProxy. The
 * assertions read back what the network object recorded. The environment variable is set before
 * TestApp.Start, the dynamic config values after it, and Dispose clears the variable so the next
 * test in the "App" collection starts without it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Sharing.API.Model.Social;
using BRITEVEX.Sharing.Service;
using BRITEVEX.Social.Vkontakte.Bootstrap;
using DynamicConfig;
using SocialNetwork;
using SocialNetworks;
using Vkontakte;
using Vkontakte.DTOs.Input;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 101's sharing from the running program: ISharingService in the "Authenticated" scope of a signed-in player posts a
    /// sharing to the player's network (here Vkontakte, through its stand-in) with a link through the redirector.
    /// </summary>
    [Collection("App")]
    public sealed class SharingSocialTests : IDisposable
    {
        /// <summary>
        /// The first test expects the posted attachment to be this URL with the sharing's
        /// parameters appended as a query in their insertion order, followed by prefer=0.
        /// </summary>
        private const string Redirector = "https://r.game.example/go";
        private readonly VkontakteStandIn _network = VkontakteStandIn.Start();
        private readonly TestApp _app;

        public SharingSocialTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_social_vkontakte_base_url", _network.BaseUrl);
            _app = TestApp.Start();
            // These values go into the running app's store after start; every share in these tests
            // happens later, so they are in place by then.
            var config = _app.Resolve<DynamicConfigStore>();
            config.Set("vkontakte:app_id", "6100");
            config.Set("redirector:redirect_url", Redirector);
            // The player the SDK login signs in as; the last test clears it to make a second
            // sign-in fail.
            _network.RegisterPlayer(new SocialAccount { Id = "700", FirstName = "Vera", LastName = "Nox" });
        }

        public void Dispose()
        {
            // The app is disposed before the network object it calls, and the variable is cleared
            // last.
            _app.Dispose();
            _network.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_social_vkontakte_base_url", null);
        }

        /// <summary>
        /// Fixed social content: the message becomes the post's "message" field, and the two
        /// parameters become the redirect link's query type=bigwin&amp;amount=5000.
        /// </summary>
        private sealed class BigWinSharing : ISharing, ISocialSharingContentProvider
        {
            public SocialSharing AsSocialSharing() => new SocialSharing("Big win", "I won 5,000 coins",
                new Dictionary<string, string> { ["type"] = "bigwin", ["amount"] = "5000" });
        }

        /// <summary>The scope the login opens once the player has signed in with Vkontakte.</summary>
        private async Task<ILifetimeScope> SignInWithVkontakte(VkontaktePermissions permissions = VkontaktePermissions.Wall)
        {
            // Logging in first lets the Vkontakte module in the scope find a signed-in user. With
            // Friends instead of Wall, the last test expects Share to return Error.
            await _app.Resolve<IVkontakteSdk>().Login(permissions);
            // The caller owns the returned scope and disposes it, and with it everything resolved
            // from it.
            return _app.Container.BeginLifetimeScope("Authenticated", b =>
            {
                new AuthenticatedAsVkontakteUserModule().Register(b);
                b.RegisterInstance(new GameSession("7", "s-1")).As<IGameSession>();
            });
        }

        [Fact]
        public async Task Shares_to_the_wall_with_a_link_through_the_redirector()
        {
            using (var scope = await SignInWithVkontakte())
            {
                var result = await scope.Resolve<ISharingService>().Share(new BigWinSharing(), CancellationToken.None);

                Assert.Equal(ShareOperationResult.Success, result);
            }
            // Checked after the scope is disposed: exactly one post, with message and attachments
            // compared together as a tuple.
            var post = Assert.Single(_network.Posts);
            Assert.Equal(("I won 5,000 coins", Redirector + "?type=bigwin&amount=5000&prefer=0"), (post.Fields["message"], post.Fields["attachments"]));
        }

        [Fact]
        public async Task A_share_sent_over_the_bus_as_the_features_send_it_is_posted_and_answered()
        {
            using (var scope = await SignInWithVkontakte())
            {
                // The command runs on the app's host as the features send it, with the parameter's
                // second argument left null and a registration-reminder trigger attached.
                var shared = _app.Host.Run(() => scope.Resolve<GenericCommandProxy>().Execute<ShareResult, ShareParams>("BRITEVEX.Sharing", "Share",
                    new ShareParams(new BigWinSharing(), null, CancellationToken.None, RegistrationReminderTriggers.WinOpportunity)));

                // WaitAsync bounds the wait to 10 seconds, so a command that never answers fails
                // the test instead of hanging it.
                Assert.Equal(ShareOperationResult.Success, (await shared.WaitAsync(TimeSpan.FromSeconds(10))).Result);
            }
            Assert.Equal("I won 5,000 coins", Assert.Single(_network.Posts).Fields["message"]);
        }

        [Fact]
        public async Task A_network_without_posts_is_not_supported()
        {
            // No SDK login and no Vkontakte module: SocialNetworkBase is the network, for which
            // Share is expected to return NotSupported without any request reaching the network
            // object.
            using (var scope = _app.Container.BeginLifetimeScope("Authenticated", b =>
                   {
                       b.RegisterInstance(new SocialNetworkBase()).As<ISocialNetwork>();
                       b.RegisterInstance(new GameSession("7", "s-1")).As<IGameSession>();
                   }))
            {
                var result = await scope.Resolve<ISharingService>().Share(new BigWinSharing(), CancellationToken.None);

                Assert.Equal(ShareOperationResult.NotSupported, result);
            }
            Assert.Empty(_network.Requests);
        }

        [Fact]
        public async Task A_share_cancelled_while_posting_is_interrupted()
        {
            using (var scope = await SignInWithVkontakte())
            using (var cancellation = new CancellationTokenSource())
            {
                // The token is cancelled before Share is called, and the expected result is
                // Interrupted rather than Error.
                cancellation.Cancel();

                var result = await scope.Resolve<ISharingService>().Share(new BigWinSharing(), cancellation.Token);

                Assert.Equal(ShareOperationResult.Interrupted, result);
            }
        }

        [Fact]
        public async Task A_sign_in_dialog_the_player_closes_interrupts_the_share_and_a_refused_post_fails_it()
        {
            using (var scope = await SignInWithVkontakte(VkontaktePermissions.Friends))
            {
                var sharing = scope.Resolve<ISharingService>();

                // The first share is made with only the Friends permission.
                Assert.Equal(ShareOperationResult.Error, await sharing.Share(new BigWinSharing(), CancellationToken.None));
                // With the tokens expired and no player registered, the second share needs a
                // sign-in that cannot complete, and it is expected to end as Interrupted.
                _network.ExpireTokens();
                _network.RegisterPlayer(null);
                Assert.Equal(ShareOperationResult.Interrupted, await sharing.Share(new BigWinSharing(), CancellationToken.None));
            }
            // Neither attempt left a post.
            Assert.Empty(_network.Posts);
        }
    }
}
