using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Command;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Model;
using BRITEVEX.Jackpot.UI;
using BRITEVEX.Orchestrator.Registration;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/Jackpot in the started program's signed-in session (JackpotModule): the jackpot requestor started and stopped on
    /// "BRITEVEX.Jackpots" as the slot and the jackpot starter ask it, the jackpot eligibility the slot asks for, and the
    /// jackpot level-up reward shown and credited.
    /// </summary>
    [Collection("App")]
    public sealed class JackpotTests : IDisposable
    {
        private const string Topic = "BRITEVEX.Jackpots";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "jackpot-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public JackpotTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.Jackpot");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        private static string Jackpots(string progression = "null") =>
            "{\"enabled\":true,\"jackpots\":[{\"id\":5,\"kind\":\"Super\",\"pools\":[{\"type\":\"Minor\",\"prize\":1000,\"min_bet_amount\":10}," +
            "{\"type\":\"Super\",\"prize\":90000,\"min_bet_amount\":500}]}],\"games\":[{\"machine_id\":15,\"jackpot_id\":5}],\"progression\":" + progression + "}";

        private static GameModel Machine(int id) =>
            new GameModel(new MachineModel(new MachineDto { id = id, name = "m" + id, resourceId = id, isV3 = true }), "regular");

        private JackpotRepository StartRequestor()
        {
            var repository = _session.Resolve<JackpotRepository>();
            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute(Topic, "StartJackpotRequestor", 1000f); });
            FeatureLogin.WaitUntil(() => repository.Jackpots.GetJackpotGameInfo(15) != null);
            return repository;
        }

        [Fact]
        public void TheSlotsRequestorPollsTheJackpotsUntilTheStarterStopsItOnTheWayBackToTheLobby()
        {
            _server.Store("jackpots", Jackpots());
            JackpotCollection ticker = null;
            using (_app.Resolve<IEventBusService>().Subscribe<JackpotCollection>(Topic, "JackpotTickerUpdated", c => ticker = c))
            {
                var repository = StartRequestor();

                FeatureLogin.WaitUntil(() => _server.RequestsTo("jackpots").Count >= 2);
                Assert.NotNull(ticker);
                var game = repository.Jackpots.GetJackpotGameInfo(15);
                Assert.Equal((5, JackpotKind.Super), (game.Jackpot.Id, game.Jackpot.JackpotKind));
                Assert.Equal(new[] { JackpotPoolType.Minor }, game.EligiblePoolTypes(100));
            }

            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("General", "BackToLobby", 0));

            var manager = _session.Resolve<JackpotRequestorManager>();
            FeatureLogin.WaitUntil(() => manager.Current == null);
            Thread.Sleep(2500);
            var asked = _server.RequestsTo("jackpots").Count;
            Thread.Sleep(2500);
            Assert.Equal(asked, _server.RequestsTo("jackpots").Count);
        }

        [Fact]
        public async Task AGameWithoutAJackpotIsExcludedAndOneInABonusWaitsWithItsBet()
        {
            _server.Store("jackpots", Jackpots());
            StartRequestor();
            var proxy = _session.Resolve<GetJackpotEligibilityApiProxy>();

            var excluded = await _app.Host.Run(() => proxy.Execute(Topic, "GetJackpotEligibility",
                new JackpotEligibilityScreenModel(Machine(16), 1000, 50, false, false, false, false)));
            var pending = await _app.Host.Run(() => proxy.Execute(Topic, "GetJackpotEligibility",
                new JackpotEligibilityScreenModel(Machine(15), 1000, 50, false, false, false, true)));

            Assert.Equal((-1, EligibilityStatus.Excluded), ((int)excluded.JackpotId, excluded.Status));
            Assert.Null(excluded.TotalBet);
            Assert.Equal((5, EligibilityStatus.Pending, 50d), ((int)pending.JackpotId, pending.Status, (double)pending.TotalBet));
        }

        [Fact]
        public async Task AJackpotTheServerTurnsOffExcludesItsGames()
        {
            _server.Store("jackpots", Jackpots());
            var repository = StartRequestor();
            _server.Store("jackpots", "{\"enabled\":false}");
            FeatureLogin.WaitUntil(() => !repository.Feature.IsEnabled);

            var answer = await _app.Host.Run(() => _session.Resolve<GetJackpotEligibilityApiProxy>().Execute(Topic, "GetJackpotEligibility",
                new JackpotEligibilityScreenModel(Machine(15), 1000, 50, false, false, false, true)));

            Assert.Equal((-1, EligibilityStatus.Excluded), ((int)answer.JackpotId, answer.Status));
        }

        private sealed class PanelController : UIControllerBase
        {
            public PanelController(IUIFactory uiFactory, IOverlayFactory overlayFactory) : base(uiFactory, overlayFactory)
            {
            }
        }

        [Fact]
        public void AJackpotLevelUpShowsItsRewardAndCreditsItWhenCollected()
        {
            _server.Store("jackpots", Jackpots("{\"level\":2,\"levelReward\":5000,\"progress\":10}"));
            StartRequestor();
            var progression = _session.Resolve<IJackpotProgressionService>();
            FeatureLogin.WaitUntil(() => progression.CurrentJakpotProgressionInfo.Level == 2);
            _server.Store("jackpots", Jackpots("{\"level\":4,\"levelReward\":8000,\"progress\":0}"));
            FeatureLogin.WaitUntil(() => progression.HasReward);
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var coins = _app.Host.Run(() => balance.RealBalance);

            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            var controller = _app.Host.Run(() =>
            {
                var panel = new PanelController(_session.Resolve<IUIFactory>(), _session.Resolve<IOverlayFactory>());
                panel.SetViewContext(root);
                _session.Resolve<IModulesOrchestrator>().AddController(panel);
                return panel;
            });
            _app.Host.Run(() => { _session.Resolve<ICommandFactory>().Get<ShowJackpotLevelUpCommand>().Execute(controller, controller.OverlayFactory); });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<SuperJackpotLevelUpPopup>(root.View)) != null);
            var popup = _app.Host.Run(() => FeatureLogin.Find<SuperJackpotLevelUpPopup>(root.View));

            Assert.Equal("8,000", _app.Host.Run(() => popup._nextRewardTxt.TextLineRenderer.Text));
            Assert.False(progression.HasReward);
            _app.Host.Run(() => popup._collectBtn.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => balance.RealBalance) == coins + 5000);
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session?.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_root, true);
        }
    }
}
