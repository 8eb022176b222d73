using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.StarDiceBonus.View;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using BRITEVEX.Orchestrator.Registration;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/StarDiceBonus in the signed-in program: "BRITEVEX.StarDiceBonus"/PlayStarDiceBonus rolls the dice at the
    /// server, shows the dice scene with the roll, and the collect button collects the win at the server, whose balance
    /// the player then has; the request is answered once the bonus ends.
    /// </summary>
    [Collection("App")]
    public sealed class StarDiceBonusTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "star-dice-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public StarDiceBonusTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.StarDiceBonus", "BRITEVEX.CommonViews");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        private ContainerNode Screen => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        [Fact]
        public void TheDiceRolledAtTheServerAreShownAndTheirWinCollected()
        {
            _server.Store("star_dice_bonus/spin", "{\"winIndex\":4,\"winMultiplier\":4,\"jokerMultiplier\":2,\"baseAmount\":1000,\"totalAmount\":4000}");
            _server.Store("star_dice_bonus/collect", "{\"bonusValue\":4000,\"balance\":54000}");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");

            System.Threading.Tasks.Task<UnitSerializable> answer = null;
            FeatureLogin.WaitUntil(() =>
            {
                if (answer == null || answer.IsFaulted)
                    answer = _app.Host.Run(() => _session.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("BRITEVEX.StarDiceBonus", "PlayStarDiceBonus", UnitSerializable.Nothing).Task);
                return !answer.IsFaulted;
            });

            StarDiceBonusScene scene = null;
            FeatureLogin.WaitUntil(() => (scene = _app.Host.Run(() => FeatureLogin.Find<StarDiceBonusScene>(Screen))) != null);
            Assert.Equal("4,000", _app.Host.Run(() => scene._winTxt.TextLineRenderer.Text));
            Assert.Empty(_server.RequestsTo("star_dice_bonus/collect"));

            _app.Host.Run(() => scene._collectBtn.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("star_dice_bonus/collect").Count == 1);
            FeatureLogin.WaitUntil(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance == 54000);
            FeatureLogin.WaitUntil(() => answer.IsCompleted);
            Assert.Single(_server.RequestsTo("star_dice_bonus/spin"));
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
