using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Loader;
using Autofac;
using BRITEVEX.MAAS.Core.Networking.API;
using BRITEVEX.MAAS.Core.Pipe;
using BRITEVEX.MAAS.Machines.Bets;
using BRITEVEX.MAAS.Machines.Bets.Model;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/MAAS's networking in a machine's scope (the registrations 064's slot bootstrapper gives a MAAS machine's
    /// scope, and the machine's routing config): a game started through the router, whose answer is split by service;
    /// its pipes run one by one, an automatic pipe at once after the one before, each answer queued for the
    /// converter; the bet tokens read from the smart bets service.
    /// </summary>
    [Collection("App")]
    public sealed class MaasTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly ILifetimeScope _machine;

        public MaasTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var config = new RawConfigData();
            config.RawConfigs["routing_config.json"] = JObject.Parse(
                "{\"ServiceInfo\":{\"ServiceName\":\"maas-526\"},\"Pipes\":{" +
                "\"freeSpin\":{\"RequestPlacement\":0,\"HttpMethod\":1,\"IsAuto\":false}," +
                "\"reSpin\":{\"RequestPlacement\":0,\"HttpMethod\":1,\"IsAuto\":true}}}");
            // The machine config the MAAS response converter reads its reel positions from.
            config.RawConfigs["machineConfig.json"] = JObject.Parse("{\"GameField\":{\"ReelsPositionsMapping\":{\"WILD\":7}}}");
            _machine = _session.BeginLifetimeScope(b =>
            {
                b.RegisterInstance(config);
                // The response providers the slot bootstrapper registers (the game state machine taken lazily).
                b.RegisterType<BRITEVEX.Machines.Networking.MachinesProviderFactory>();
                b.RegisterType<BRITEVEX.Machines.Slots.Components.GameStateMachineComponent>();
                b.RegisterInstance(new ProtocolGameApiProvider()).As<IProtocolGameApiSource>();
                b.RegisterType<NreUpdatebleBetManager>().As<BetManager>().As<IBetManager>().InstancePerLifetimeScope();
                b.RegisterType<ResponseTracker>().As<IResponseTracker>().As<IResponseTrackerEvent>().AsSelf().InstancePerLifetimeScope();
                b.RegisterType<HmbSettings>().InstancePerLifetimeScope();
                b.RegisterType<FakeHmbFeatureEventTrigger>().As<IEventTriggerSource<IReadOnlyCollection<NreGameFeature>>>().InstancePerLifetimeScope();
            });
        }

        [Fact]
        public async Task AGameStartedThroughTheRouterRunsItsPipes()
        {
            _server.Store("maas-router/526", "[" +
                "{\"service\":\"smart-bets-service\",\"data\":{\"bets\":{\"100\":\"t-100\"},\"lastBet\":100}}," +
                "{\"service\":\"maas-526\",\"data\":{\"route\":{\"next\":\"freeSpin\"}}}," +
                "{\"service\":\"other\",\"data\":{}}]");
            _server.Enqueue("maas/526/freeSpin", 200, "{\"route\":{\"next\":\"reSpin\"},\"winInfo\":{\"winAmount\":5}}");
            _server.Enqueue("maas/526/reSpin", 200, "{\"route\":{\"next\":\"freeSpin\"},\"winInfo\":{\"winAmount\":7}}");

            var started = await _machine.Resolve<IMaasGameApi>().StartGame(526, () => new { originId = "lobby" });
            Assert.Equal("freeSpin", started.MaasServiceData.SelectToken("route.next").ToObject<string>());
            Assert.Equal("t-100", started.SmartBetsServiceData.SelectToken("bets.100").ToObject<string>());
            Assert.Contains("session-clientVersion=", _server.RequestsTo("maas-router/526").Single().Query);

            var pipes = _machine.Resolve<PipeRoutingService>();
            await pipes.Initialize("freeSpin");
            await pipes.NextPipe();

            // freeSpin named reSpin next, which runs by itself; its answer named freeSpin, which waits.
            var answers = _machine.Resolve<MaasResponseHolder>().Response;
            Assert.Equal(new[] { 5d, 7d }, answers.Select(a => a.SelectToken("winInfo.winAmount").ToObject<double>()));
            Assert.Single(_server.RequestsTo("maas/526/freeSpin"));
            Assert.Contains("requestGUID", _server.RequestsTo("maas/526/reSpin").Single().Body);
        }

        [Fact]
        public async Task TheRoutersStartAnswerConvertsToTheGamesStart()
        {
            // What the start converter reads: the game field's reels ("p_<reel>_<row>") and lines, the first pipe, the
            // smart bets service's bets (the total bets the machine offers).
            _server.Store("maas-router/526", "[{\"service\":\"smart-bets-service\",\"data\":{\"bets\":{\"100\":\"t-100\",\"200\":\"t-200\"},\"lastBet\":100,\"higherMaxBet\":false}}," +
                "{\"service\":\"maas-526\",\"data\":{\"route\":{\"next\":\"freeSpin\"},\"gameField\":{\"reels\":{\"p_0_0\":5,\"p_1_0\":6,\"p_0_1\":7,\"p_1_1\":8}," +
                "\"linesCount\":20},\"userStatus\":{\"balanceInCoins\":1000}}}]");

            var start = await _machine.Resolve<BRITEVEX.MAAS.Machines.MaasProxy>().GetStartGameResponseEx(526);

            var bets = Assert.Single(start.Configs, c => c.FeatureType == "AVAILABLE_TOTAL_BETS");
            Assert.Contains("totalBets", bets.Values.Keys);
            Assert.Equal(100d, _machine.Resolve<IBetTokenProvider>().GetBetValues().First());
        }

        [Fact]
        public async Task BetTokensAreReadFromTheSmartBetsService()
        {
            _server.Store("smart-bets/external/bets/v3", "{\"data\":{\"bets\":{\"100\":\"t-100\",\"500\":\"t-500\"},\"lastBet\":100}}");
            var tokens = _machine.Resolve<IBetTokenStorage>();

            await tokens.UpdateBetValues();

            var provider = _machine.Resolve<IBetTokenProvider>();
            Assert.Equal(new[] { 100d, 500d }, provider.GetBetValues());
            Assert.Equal("t-500", provider.GetBetToken(500));
            Assert.Contains("\"userId\":\"7\"", Uri.UnescapeDataString(_server.RequestsTo("smart-bets/external/bets/v3").Single().Query));
        }

        [Fact]
        public async Task FractionalBetKeysAreReadAlikeUnderACultureWithADecimalComma()
        {
            // The service's keys are written with a dot; the device's culture separates decimals with a comma.
            _server.Store("smart-bets/external/bets/v3", "{\"data\":{\"bets\":{\"0.5\":\"t-half\",\"100\":\"t-100\"},\"lastBet\":100}}");
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                await _machine.Resolve<IBetTokenStorage>().UpdateBetValues();
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }

            var provider = _machine.Resolve<IBetTokenProvider>();
            Assert.Equal(new[] { 0.5d, 100d }, provider.GetBetValues());
            Assert.Equal("t-half", provider.GetBetToken(0.5));
        }

        public void Dispose()
        {
            _machine.Dispose();
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
