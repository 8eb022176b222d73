using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.ClansTournaments.Common.Service;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 042's clan tournaments in the started program, for a player whose features have them: the clan's tournaments
    /// from the tournaments server (the server stand-in), and the arena opened on "BRITEVEX.ClansTournaments"/
    /// "ShowClansTournamentsArena" with the tournament's title, the clans by rank (their names from the clans feature's
    /// "BRITEVEX.Clans" answers, read from the clans server) and the player's own clan floating over the table with its place.
    /// </summary>
    [Collection("App")]
    public sealed class ClansTournamentsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "clans-tournaments-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly List<IDisposable> _answers = new List<IDisposable>();

        public ClansTournamentsTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.ClansTournaments");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            var config = _app.Resolve<DynamicConfigStore>();
            config.Set("stage_data:clans_tournaments_server_path", _server.BaseUrl + "tournaments/");
            config.Set("stage_data:clans_service_path_v2", _server.BaseUrl + "clans/");
            config.Set("clans:logo_assets_id", "clan-assets");
            // The clans feature (123) answers the tournaments' "BRITEVEX.Clans" requests from the clans server: the
            // player's clan, and the participants' names with their logos from the clans' logo pack.
            _server.Store("clans/public/v2/users/me/clans", "{\"myClan\":{\"clanId\":\"clan-7\",\"role\":\"MEMBER\"}}");
            _server.Store("clans/public/v2/clans", new JObject
            {
                ["clans"] = new JArray(new[] { ("clan-1", "Lions"), ("clan-2", "Tigers"), ("clan-3", "Bears"), ("clan-7", "Wolves") }
                    .Select(c => new JObject { ["clanId"] = c.Item1, ["name"] = c.Item2, ["avatarId"] = "logo-" + c.Item1, ["type"] = "PUBLIC" }))
            }.ToString());
            _session = FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone,
                new[] { GameFeature.ClanTournaments, GameFeature.Clans }, GameFeatureString.ClanTournaments).GetAwaiter().GetResult();

            _server.Store("tournaments/clan/clan-7/tournaments", "[{\"tournamentId\":\"t-1\",\"tournamentEndsInMillis\":3600000," +
                "\"assetId\":\"t-assets\",\"clansGroupId\":\"g-1\",\"participants\":[" +
                "{\"clanId\":\"clan-2\",\"rank\":2,\"progress\":900},{\"clanId\":\"clan-1\",\"rank\":1,\"progress\":1500}," +
                "{\"clanId\":\"clan-3\",\"rank\":3,\"progress\":700},{\"clanId\":\"clan-7\",\"rank\":4,\"progress\":420}]," +
                "\"rewards\":[{\"rank\":1,\"coinsAmount\":50000},{\"rank\":4,\"coinsAmount\":5000}]}]");
            var logos = new JObject
            {
                ["items"] = new JArray(new[] { "clan-1", "clan-2", "clan-3", "clan-7" }.Select(id => new JObject
                {
                    ["id"] = "logo-" + id, ["smallLogoUrl"] = "http://cdn/" + id + "-small.png", ["mediumLogoUrl"] = "http://cdn/" + id + ".png",
                    ["bigLogoUrl"] = "http://cdn/" + id + "-big.png"
                }))
            };
            _server.Store("assets", "[" + new JObject
            {
                ["id"] = "t-assets",
                ["data"] = new JArray(new[] { ("ArenaTitle", "Spring Cup"), ("ArenaSubTitle", "Clan against clan"), ("ClanLobbyBannerImageUrl", "http://cdn/banner.png") }
                    .Select(a => new JObject { ["name"] = a.Item1, ["type"] = 1, ["data"] = a.Item2 }))
            } + "," + new JObject
            {
                ["id"] = "clan-assets",
                ["data"] = new JArray(new JObject { ["name"] = "clansLogo", ["type"] = 3, ["data"] = logos.ToString() })
            } + "]");
        }

        [Fact]
        public async Task GetsTheClansTournamentsWithTheirParticipantsByRank()
        {
            var tournaments = await _session.Resolve<IClansTournamentsService>().GetTournamentsInfo("clan-7");

            var tournament = Assert.Single(tournaments);
            Assert.Equal(("t-1", "g-1", "t-assets"), (tournament.TournamentId, tournament.ClansGroupId, tournament.AssetId));
            Assert.Equal(new[] { "clan-1", "clan-2", "clan-3", "clan-7" }, tournament.TournamentParticipantsModels.Select(p => p.ClanId));
            Assert.InRange(tournament.ExpirationTimestampMs - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 3_500_000, 3_600_000);
        }

        [Fact]
        public void OpensTheActiveArenaWithTheOwnClansPlace()
        {
            var context = _app.Host.Run(() => _app.Resolve<IObservableMachineViewContext>().ViewContext);
            Task shown = null;
            _app.Host.Run(() => shown = _app.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("BRITEVEX.ClansTournaments",
                "ShowClansTournamentsArena", new Answer(new Dictionary<string, object>
                {
                    ["ClanId"] = "clan-7", ["TournamentId"] = "t-1", ["ViewContextId"] = context.Id
                })).Task);

            BitmapTextNode header = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                (header = FeatureLogin.Find<BitmapTextNode>(context.View, "headerTxt")) != null && header.TextLineRenderer.Text == "Spring Cup"));
            _app.Host.Run(() =>
            {
                Assert.Equal("Clan against clan", FeatureLogin.Find<BitmapTextNode>(context.View, "descriptionTxt").TextLineRenderer.Text);
                Assert.Equal("Wolves", FeatureLogin.Find<BitmapTextNode>(context.View, "ItemClanNameTxt").TextLineRenderer.Text);
                Assert.Equal("4", FeatureLogin.Find<BitmapTextNode>(context.View, "placeNumTxt").TextLineRenderer.Text);
            });
            Assert.False(shown.IsCompleted);

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(context.View, "closeBtn").Tap());
            FeatureLogin.WaitUntil(() => shown.IsCompleted);
        }

        [Fact]
        public void TheWallButtonClosesTheArenaAndOpensTheClanWall()
        {
            var wallOpened = false;
            _answers.Add(_app.Resolve<IEventBusService>().SubscribeSimple("BRITEVEX.Clans", "OpenClanWall", () => wallOpened = true));
            var context = _app.Host.Run(() => _app.Resolve<IObservableMachineViewContext>().ViewContext);
            Task shown = null;
            _app.Host.Run(() => shown = _app.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("BRITEVEX.ClansTournaments",
                "ShowClansTournamentsArena", new Answer(new Dictionary<string, object>
                {
                    ["ClanId"] = "clan-7", ["TournamentId"] = "t-1", ["ViewContextId"] = context.Id
                })).Task);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(context.View, "openWallBtn") != null &&
                FeatureLogin.Find<BitmapTextNode>(context.View, "headerTxt")?.TextLineRenderer.Text == "Spring Cup"));

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(context.View, "openWallBtn").Tap());

            FeatureLogin.WaitUntil(() => shown.IsCompleted && wallOpened);
        }

        private sealed class AnyArg : IFastDeserializable
        {
            public void Deserialize(IDictionary<string, object> data)
            {
            }
        }

        private sealed class Answer : IFastSerializable
        {
            private readonly IDictionary<string, object> _data;

            public Answer(IDictionary<string, object> data) => _data = data;

            public IDictionary<string, object> Serialize() => _data;
        }

        public void Dispose()
        {
            _answers.ForEach(a => a.Dispose());
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
