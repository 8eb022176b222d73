/*
 * Tests the hero games hub through GenericCommandProxy commands on the HeroGameCore topic. The
 * constructor only starts the app. Each test first stores the heroes that the user path returns,
 * then signs in with a chosen feature and usually registers two hero games: one for the feature
 * the player has, and one for the castle feature the player lacks. Without registration, nothing
 * is asked of the server. Tests check which heroes come back, the activateHero request and its
 * parsed reply, HeroGamesStateUpdate events, the streamed activation event, and how cached asks
 * avoid a second user request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.HeroGameCore.Api.Config;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Api.Parameters;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventStreaming;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 053/054 in the started program: the hero games hub answers the "BRITEVEX.HeroGameCore" commands that the hero
    /// mini-games send (through the command proxy, in the signed-in session): hero games registered for the features
    /// the player has, a hero activated at the heroes service, hero info and the available heroes.
    /// </summary>
    [Collection("App")]
    public sealed class HeroGameCoreTests : IDisposable
    {
        private const string Topic = "BRITEVEX.HeroGameCore";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// _session is set by each test's sign-in rather than by the constructor, so Dispose allows
        /// it to be null.
        /// </summary>
        private ILifetimeScope _session;

        public HeroGameCoreTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// Builds one hero entry for the user reply; the power's gameType is "Hero" followed by the
        /// id, matching the registered configs. For example, Hero(10, 3, level: 2) yields id 10,
        /// album 3, level 2, cooldown 0 and state ACTIVE.
        /// </summary>
        private static string Hero(int id, int albumId, int level = 1, double cooldown = 0, string state = "ACTIVE") =>
            $"{{\"id\":{id},\"albumId\":{albumId},\"level\":{level},\"cooldown\":{cooldown},\"actualityState\":\"{state}\",\"power\":{{\"configuration\":{{\"gameType\":\"Hero{id}\"}}}}}}";

        /// <summary>
        /// Replaces the stored reply for the user path, so the next request gets the new heroes.
        /// </summary>
        private void ServerHeroes(params string[] heroes) => _server.Store("user", "{\"heroes\":[" + string.Join(",", heroes) + "]}");

        /// <summary>Signs in with the hotel mini-game's feature on (not the castle's) and registers both hero games.</summary>
        private async Task<GenericCommandProxy> SignInAndRegister(bool register = true)
        {
            // Only the hotel mini-game's feature is on, so hero 12, tied to the castle feature, is
            // filtered out.
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.SlotoShowMiniGame);
            var proxy = _session.Resolve<GenericCommandProxy>();
            if (register)
                await proxy.Execute(Topic, "HeroGameRegister", new RegisterHeroGameParameters(new[]
                {
                    new HeroGameConfig(10, GameFeatureString.SlotoShowMiniGame, "Hero10"),
                    new HeroGameConfig(12, GameFeatureString.SlotoShowCastleMiniGame, "Hero12")
                }));
            return proxy;
        }

        [Fact]
        public async Task The_available_heroes_are_the_registered_ones_the_player_has_the_feature_of()
        {
            ServerHeroes(Hero(10, 3, level: 2), Hero(11, 5), Hero(12, 4));
            var updates = new List<HeroGameInfo[]>();
            // The subscription starts before sign-in, so the update published by the query is
            // caught.
            using (_app.Resolve<IEventBusSubscriber>().Subscribe<HeroGameInfo[]>(Topic, "HeroGamesStateUpdate", updates.Add))
            {
                var proxy = await SignInAndRegister();

                var heroes = (HeroGameInfo[])await proxy.Execute(Topic, "HeroGameGetAvailableHeroes", new GetAvailableHeroGamesParameters(false));

                var hero = Assert.Single(heroes);
                // Hero 11 is not registered and hero 12's feature is off, which leaves hero 10. It
                // is ACTIVE with no cooldown, so it is available and activatable and not cooling
                // down.
                Assert.Equal((10, 3, "Hero10", HeroAvailability.Available, true, false), (hero.Id, hero.AlbumId, hero.GameType, hero.Availability, hero.Activatable, hero.InCooldown));
                // The same array instance is both returned and published.
                Assert.Same(heroes, Assert.Single(updates));
                // The heroes come from one GET that carries the sign-in's user and session ids in
                // the query.
                var request = Assert.Single(_server.RequestsTo("user"));
                Assert.Equal("GET", request.Method);
                Assert.Contains("user_id=7", request.Query);
                Assert.Contains("session_id=s-1", request.Query);
            }
        }

        [Fact]
        public async Task A_hero_is_activated_at_the_server_and_its_game_answered()
        {
            ServerHeroes(Hero(10, 3));
            // The reply has a 86400000 cooldown, a game uid, client info with limits and one
            // special level, and a power configuration with a gameType and an asset key.
            _server.Store("activateHero", "{\"heroes\":[{\"id\":10,\"albumId\":3,\"level\":1,\"cooldown\":86400000,\"power\":{" +
                "\"powerUpActivationData\":{\"gameUid\":\"game-77\",\"clientInfo\":{\"configLabel\":\"hotel\",\"maxCoinsReward\":1500000,\"premiumLevelMaxId\":9,\"freemiumLevelMaxId\":6," +
                "\"specialLevels\":[{\"level\":5,\"type\":\"boss\"}]}},\"configuration\":{\"gameType\":\"Hero10\",\"assetKey\":\"hotel_assets\"}}}]}");
            var updates = new List<HeroGameInfo[]>();
            using (_app.Resolve<IEventBusSubscriber>().Subscribe<HeroGameInfo[]>(Topic, "HeroGamesStateUpdate", updates.Add))
            {
                var proxy = await SignInAndRegister();

                var game = (ExternalGameInfo)await proxy.Execute(Topic, "HeroGameActivate", new ActivateHeroParameters(10, "inbox"));

                Assert.Equal(("game-77", "Hero10"), (game.GameId, game.GameType));
                var client = game.ClientInfo;
                // GameType and AssetKey come from the power configuration; the other values come
                // from clientInfo.
                Assert.Equal(("hotel", "Hero10", "hotel_assets", 1500000.0, 9, 6), (client.ConfigLabel, client.GameType, client.AssetKey, client.MaxCoinsReward, client.PremiumLevelMaxId, client.FreemiumLevelMaxId));
                Assert.Equal(new[] { (5, "boss") }, client.SpecialLevels.Select(l => (l.Level, l.Type)));
                var request = Assert.Single(_server.RequestsTo("activateHero"));
                Assert.Equal("POST", request.Method);
                Assert.Contains("heroId=10", request.Query);
                // Listeners learn the new state: the hero is now cooling down.
                var hero = Assert.Single(Assert.Single(updates));
                Assert.True(hero.InCooldown);
                Assert.False(hero.Activatable);
                // Activation is streamed as an event carrying the source given in the params and
                // the hero's game type.
                Assert.Contains(_app.Resolve<EventStreamingService>().SentEvents,
                    e => e.Name == "PuzzleMiniGameActivationEvent" && e.Fields.Contains(new KeyValuePair<string, string>("source", "inbox")) && e.Fields.Contains(new KeyValuePair<string, string>("gameType", "Hero10")));
            }
        }

        [Fact]
        public async Task A_hero_activated_without_a_power_configuration_still_answers_its_game()
        {
            ServerHeroes(Hero(10, 3));
            // This activation reply has no configuration block inside power.
            _server.Store("activateHero", "{\"heroes\":[{\"id\":10,\"albumId\":3,\"level\":1,\"cooldown\":86400000,\"power\":{" +
                "\"powerUpActivationData\":{\"gameUid\":\"game-78\",\"clientInfo\":{\"configLabel\":\"hotel\"}}}}]}");
            var proxy = await SignInAndRegister();

            var game = (ExternalGameInfo)await proxy.Execute(Topic, "HeroGameActivate", new ActivateHeroParameters(10, "inbox"));

            // Without a configuration, the game type is empty and ClientInfo is null, even though
            // clientInfo was sent.
            Assert.Equal(("game-78", string.Empty), (game.GameId, game.GameType));
            Assert.Null(game.ClientInfo);
        }

        [Fact]
        public async Task A_hero_of_a_feature_the_player_lacks_is_not_activated()
        {
            var proxy = await SignInAndRegister();

            // Hero 12 is registered but its castle feature is off, so the answer is null and no
            // activateHero request is sent.
            Assert.Null(await proxy.Execute(Topic, "HeroGameActivate", new ActivateHeroParameters(12, "inbox")));
            Assert.Empty(_server.RequestsTo("activateHero"));
        }

        [Fact]
        public async Task Hero_info_is_found_by_hero_or_by_album_and_the_stored_list_serves_cached_asks()
        {
            ServerHeroes(Hero(10, 3), Hero(12, 4));
            var proxy = await SignInAndRegister();

            // The first ask fetches from the server. The later asks pass useCache and are answered
            // from the stored list, as the single user request shows.
            var byHero = (HeroGameInfo)await proxy.Execute(Topic, "HeroGameGetHeroInfo", new GetHeroGameInfoParameters(new GetHeroGameInfoParameters.HeroCriteria(10)));
            var byAlbum = (HeroGameInfo)await proxy.Execute(Topic, "HeroGameGetHeroInfo", new GetHeroGameInfoParameters(new GetHeroGameInfoParameters.AlbumCriteria(3), useCache: true));
            var ofDisabledFeature = await proxy.Execute(Topic, "HeroGameGetHeroInfo", new GetHeroGameInfoParameters(new GetHeroGameInfoParameters.HeroCriteria(12), useCache: true));
            // Album 4 belongs to hero 12, whose feature is off, so the answer is null as well.
            var ofOtherAlbum = await proxy.Execute(Topic, "HeroGameGetHeroInfo", new GetHeroGameInfoParameters(new GetHeroGameInfoParameters.AlbumCriteria(4), useCache: true));

            Assert.Equal(10, byHero.Id);
            Assert.Equal(10, byAlbum.Id);
            Assert.Null(ofDisabledFeature);
            Assert.Null(ofOtherAlbum);
            Assert.Single(_server.RequestsTo("user"));
        }

        [Fact]
        public async Task A_frozen_hero_is_not_available()
        {
            ServerHeroes(Hero(10, 3, state: "FROZEN"));
            var proxy = await SignInAndRegister();

            // A FROZEN hero is unavailable, and it is neither activatable nor cooling down.
            Assert.False((bool)await proxy.Execute(Topic, "IsHeroGameAvailable", 10));
            var hero = (HeroGameInfo)await proxy.Execute(Topic, "HeroGameGetHeroInfo", new GetHeroGameInfoParameters(new GetHeroGameInfoParameters.HeroCriteria(10), useCache: true));
            Assert.Equal((HeroAvailability.Frozen, false, false), (hero.Availability, hero.Activatable, hero.InCooldown));

            // The stored reply changes to hero 10 as ACTIVE with a cooldown of 60000. The check
            // now returns true, so it reads the new reply, and a cooldown alone does not make the
            // hero unavailable.
            ServerHeroes(Hero(10, 3, cooldown: 60000));
            Assert.True((bool)await proxy.Execute(Topic, "IsHeroGameAvailable", 10));
        }

        [Fact]
        public async Task Without_registered_hero_games_nothing_is_asked_of_the_server()
        {
            // The elevator mini-game (048) registers its heroes at the start of a player who has its features: this one has none.
            ServerHeroes(Hero(10, 3));
            // Signs in with only the language selector feature and registers nothing.
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.LanguageSelector);
            var proxy = _session.Resolve<GenericCommandProxy>();

            // With no hero games registered, the command answers null and no user request is made.
            Assert.Null(await proxy.Execute(Topic, "HeroGameGetAvailableHeroes", new GetAvailableHeroGamesParameters(false)));
            Assert.Empty(_server.RequestsTo("user"));
        }

        public void Dispose()
        {
            // _session is null when a test failed before signing in.
            _session?.Dispose();
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
