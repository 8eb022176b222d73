/*
 * Drives the welcome bonus flow of a started app against a local HTTP server that answers stored
 * replies and records every request it gets. Each test stores the replies the flow will read,
 * signs in through FeatureLogin, waits for the gamer setting or balance that the flow writes, and
 * then checks the recorded requests. The constructor and Dispose bracket every test. The app
 * starts only after the server URL is in the environment, and the variable is cleared once both
 * are disposed, so the next class in the collection does not inherit it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Segmentation.API;
using BRITEVEX.WelcomeBonus.API.Model;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 112 in the started program: once the player is signed in, its feature module has the welcome bonus service
    /// create the player's welcome bonus and collects it (with the create-and-collect feature), or collects a welcome
    /// bonus whenever one shows among the player's bonuses (without it); the coins are credited to the balance.
    /// </summary>
    [Collection("App")]
    public sealed class WelcomeBonusTests : IDisposable
    {
        /// <summary>
        /// Collect path of wb-1, the entry that ServerHasTheBonus types as the welcome bonus. The
        /// untyped b-0 in the same list must never be collected.
        /// </summary>
        private const string CollectPath = "user_bonuses/wb-1/collect";

        /// <summary>
        /// Field initializers run before the constructor body, so BaseUrl is ready when the
        /// constructor writes it into the environment.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public WelcomeBonusTests()
        {
            // Set before TestApp.Start, so the started app can pick up this server's address.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// Resolved from the app's root container on each access, not from the sign-in scope.
        /// </summary>
        private IGamerSettings GamerSettings => _app.Resolve<IGamerSettings>();

        private void ServerHasTheBonus()
        {
            // Two bonuses. Only wb-1 has the ActivationWelcomeBonus type and the
            // receivedFromNewBonusFrontend flag, which the collect request is expected to carry
            // back.
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"b-0\"},{\"bonusId\":\"wb-1\",\"bonusType\":\"ActivationWelcomeBonus\",\"receivedFromNewBonusFrontend\":true}]}");
            // One SKU unit of 500 Coins. This is the 500 the tests expect in RealBalance and in
            // GetWelcomeBonusValue.
            _server.Store(CollectPath, "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":\"Coins\",\"skuData\":{\"amount\":500}}}]}");
        }

        private Task<ILifetimeScope> LogInCreatingTheBonus() => FeatureLogin.LogIn(_app, _server, GameFeatureString.CreateAndCollectWelcomeBonus);

        [Fact]
        public async Task The_welcome_bonus_is_created_collected_and_credited_once_per_player()
        {
            // An empty JSON body with the default status counts as a successful create. The theory
            // below enqueues a 409 for the failing branch.
            _server.Store("createWelcomeBonus", "{}");
            ServerHasTheBonus();

            using (var scope = await LogInCreatingTheBonus())
            {
                // WelcomeBonusCollected is nullable and stays unset until the flow decides.
                // Waiting on HasValue therefore waits for the decision, not for a true.
                FeatureLogin.WaitUntil(() => GamerSettings.WelcomeBonusCollected.HasValue);

                Assert.True(GamerSettings.WelcomeBonusCollected.Value);
                Assert.Equal(500, scope.Resolve<IBalanceProvider>().Balance.RealBalance);
                var create = Assert.Single(_server.RequestsTo("createWelcomeBonus"));
                // The create call is a form POST carrying the ids the signed-in player has (user
                // 7, session s-1).
                Assert.Equal(("POST", "user_id=7&session_id=s-1"), (create.Method, create.Body));
                Assert.Contains("receivedFromNewBonusFrontend=true", Assert.Single(_server.RequestsTo(CollectPath)).Body);
                Assert.Empty(_server.RequestsTo("user_bonuses/b-0/collect"));
                // The welcome screen, not yet seen, leaves the bonus out of the balance it shows first.
                var settings = scope.Resolve<IWelcomeBonusSettings>();
                // HasSeenWelcomeScreen is still unset here, so the balance is to be shown reduced
                // by the 500.0 bonus.
                Assert.Equal((true, 500.0), (settings.NeedDecreaseBalance, settings.GetWelcomeBonusValue()));
                GamerSettings.HasSeenWelcomeScreen.Value = true;
                Assert.False(settings.NeedDecreaseBalance);
            }

            // A second sign-in in the same app. The 100 ms delay gives a repeated create call time
            // to arrive before its count is checked.
            using (await LogInCreatingTheBonus())
            {
                await Task.Delay(100);
                Assert.Single(_server.RequestsTo("createWelcomeBonus"));
            }
        }

        [Theory]
        [InlineData("false", true)]
        [InlineData("true", false)]
        public async Task When_the_server_refuses_to_create_it_the_player_is_done_only_if_no_longer_eligible(string eligible, bool collected)
        {
            // Enqueue answers only the next create call with 409.
            _server.Enqueue("createWelcomeBonus", 409, "{}");
            // The eligibility reply is the bare JSON boolean. With "false" the player counts as
            // done (collected true); with "true", collected is false.
            _server.Store("isWelcomeBonusEligible", eligible);
            ServerHasTheBonus();

            using (var scope = await LogInCreatingTheBonus())
            {
                FeatureLogin.WaitUntil(() => GamerSettings.WelcomeBonusCollected.HasValue);

                Assert.Equal(collected, GamerSettings.WelcomeBonusCollected.Value);
                var ask = Assert.Single(_server.RequestsTo("isWelcomeBonusEligible"));
                // Unlike the create call, this is a GET with the ids in the query string.
                // TrimStart drops the leading "?".
                Assert.Equal(("GET", "user_id=7&session_id=s-1"), (ask.Method, ask.Query.TrimStart('?')));
                Assert.Empty(_server.RequestsTo(CollectPath));
                Assert.Equal(0, scope.Resolve<IBalanceProvider>().Balance.RealBalance);
            }
        }

        [Fact]
        public async Task Without_the_create_feature_a_welcome_bonus_is_collected_when_it_shows_up()
        {
            ServerHasTheBonus();

            // Signed in without the create-and-collect feature string.
            using (var scope = await FeatureLogin.LogIn(_app, _server))
            {
                var balance = scope.Resolve<IBalanceProvider>().Balance;

                // This path writes no gamer setting, so the test polls the balance instead.
                FeatureLogin.WaitUntil(() => balance.RealBalance > 0);
                Assert.Equal(500, balance.RealBalance);
                Assert.Equal(500, scope.Resolve<IWelcomeBonusSettings>().GetWelcomeBonusValue());
                Assert.Empty(_server.RequestsTo("createWelcomeBonus"));
                // In this mode the collected flag is never set.
                Assert.False(GamerSettings.WelcomeBonusCollected.HasValue);
            }
        }

        /// <summary>
        /// The app is disposed before the server it talks to, and the environment is reset last.
        /// </summary>
        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
