using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.UserBonuses.API;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 036 in the started program: once the player is signed in, its feature module collects, at the server, every
    /// bonus waiting for the player each time the player's bonus list changes (first by the sign-in's read).
    /// </summary>
    [Collection("App")]
    public sealed class BonusAutocollectTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public BonusAutocollectTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task Every_bonus_available_to_collect_is_collected_when_the_bonus_list_changes()
        {
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"b-1\",\"isAvailableToCollect\":true},{\"bonusId\":\"b-2\",\"isAvailableToCollect\":true},{\"bonusId\":\"b-3\"}]}");
            _server.Store("user_bonuses/b-1/collect", "{\"skuUnitResults\":[]}");
            _server.Store("user_bonuses/b-2/collect", "{\"skuUnitResults\":[]}");

            using (var scope = await FeatureLogin.LogIn(_app, _server))
            {
                var bonuses = scope.Resolve<IUserBonusService>();

                // A refresh answered after a collect brings the bonus back (the stand-in's list stays), so it may be collected again.
                FeatureLogin.WaitUntil(() => _server.RequestsTo("user_bonuses/b-1/collect").Count >= 1 && _server.RequestsTo("user_bonuses/b-2/collect").Count >= 1);
                // Both collected and gone from the list; the one to be played for first is left, untouched.
                FeatureLogin.WaitUntil(() => bonuses.GetBonusesInfo(BonusTypeId.Undefined).Select(b => b.BonusId).SequenceEqual(new[] { "b-3" }));
                Assert.Empty(_server.RequestsTo("user_bonuses/b-3/collect"));
            }
        }

        [Fact]
        public async Task A_failed_collect_is_only_logged_and_the_others_are_still_collected()
        {
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"b-1\",\"isAvailableToCollect\":true},{\"bonusId\":\"b-2\",\"isAvailableToCollect\":true}]}");
            _server.Enqueue("user_bonuses/b-1/collect", 500);
            _server.Store("user_bonuses/b-2/collect", "{\"skuUnitResults\":[]}");

            using (var scope = await FeatureLogin.LogIn(_app, _server))
            {
                var bonuses = scope.Resolve<IUserBonusService>();

                // The list may drop b-2 before the stand-in has logged its request: wait for both.
                FeatureLogin.WaitUntil(() => bonuses.GetBonusesInfo(BonusTypeId.Undefined).Select(b => b.BonusId).SequenceEqual(new[] { "b-1" })
                    && _server.RequestsTo("user_bonuses/b-2/collect").Count >= 1);
            }
        }

        [Fact]
        public async Task Nothing_is_collected_once_the_player_has_left()
        {
            IUserBonusService bonuses;
            using (var scope = await FeatureLogin.LogIn(_app, _server))
            {
                bonuses = scope.Resolve<IUserBonusService>();
            }

            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"b-1\",\"isAvailableToCollect\":true}]}");
            await bonuses.Refresh();
            await Task.Delay(100);

            Assert.Empty(_server.RequestsTo("user_bonuses/b-1/collect"));
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
