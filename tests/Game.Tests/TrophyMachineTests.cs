using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.TrophyMachine.API.Context;
using BRITEVEX.TrophyMachine.Game.View;
using DynamicConfig;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using BRITEVEX.EventBusExtensions.Commands;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's trophy machine in the started program: its module answers the bus topics "BRITEVEX.TrophyMachine", the
    /// machine's state and spins come from the machine service (the server stand-in) and its icons from its dynamic
    /// assets pack.
    /// </summary>
    [Collection("App")]
    public sealed class TrophyMachineTests : IDisposable
    {
        private const string Topic = "BRITEVEX.TrophyMachine";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "trophy-machine-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public TrophyMachineTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.TrophyMachine", "BRITEVEX.CommonViews.Popups");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:ace_machine_service_path", _server.BaseUrl + "ace/");
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _server.Store("assets", "[]");
        }

        private static string State(int spins) =>
            "{\"configuration\":{\"multiSpinLimit\":5,\"reels\":[{\"items\":[\"CoinSmall\",\"Wild\",\"Gold\"]},{\"items\":[\"CoinSmall\",\"Gold\",\"Wild\"]},{\"items\":[\"Gold\",\"CoinSmall\",\"Wild\"]}]}," +
            "\"user\":{\"spins\":" + spins + ",\"multiplierCount\":1,\"multiplicationValue\":0}}";

        [Fact]
        public async Task Answers_the_players_spin_balance_and_no_spins_when_the_machine_service_fails()
        {
            _server.Store("ace/trophy/state", State(4));
            Assert.Equal(4, await _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute<int, string>(Topic, "GetTrophyMachineBalance", "trophy")));

            _server.Enqueue("ace/trophy/state", 400);
            Assert.Equal(0, await _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute<int, string>(Topic, "GetTrophyMachineBalance", "trophy")));
        }

        [Fact]
        public void Opens_the_machine_and_a_tap_on_spin_spends_a_spin_on_the_server()
        {
            _server.Store("ace/trophy/state", State(2));
            _server.Store("ace/trophy/spin", "{\"user\":{\"spins\":1,\"multiplierCount\":2,\"multiplicationValue\":0}," +
                "\"reels\":[{\"stopPosition\":0},{\"stopPosition\":0},{\"stopPosition\":1}],\"prizes\":[{\"image\":\"win_CoinSmall\",\"winLineId\":1,\"amount\":500,\"skuId\":0}]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;

            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenTrophyMachine", new TrophyMachineContext(root, "trophy")); });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<TrophyMachineGameView>(root.View)) != null);
            var view = _app.Host.Run(() => FeatureLogin.Find<TrophyMachineGameView>(root.View));
            Assert.Equal("2", _app.Host.Run(() => view._spinLeftCon.TextRenderer.Text));

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "spinBtn").Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("ace/trophy/spin").Any() && _app.Host.Run(() => view._spinLeftCon.TextRenderer.Text) == "1");
        }

        [Fact]
        public void A_failed_spin_shows_the_error_popup_and_fetches_the_machine_state_again()
        {
            _server.Store("ace/trophy/state", State(2));
            _server.Enqueue("ace/trophy/spin", 400);
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenTrophyMachine", new TrophyMachineContext(root, "trophy")); });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<TrophyMachineGameView>(root.View)) != null);

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(FeatureLogin.Find<TrophyMachineGameView>(root.View), "spinBtn").Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<GenericPopup>(root.View) ?? (AbstractNode)FeatureLogin.Find<ConnectionLostPopup>(root.View)) != null);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("ace/trophy/state").Count == 2);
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
