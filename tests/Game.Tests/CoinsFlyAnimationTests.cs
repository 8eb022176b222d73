using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Monosyne.Scene.V3;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's coin fly animation in the started program: a feature's command plays the fixed coin animation in its
    /// container (the coin balance grows by the amount) and completes when it has ended; without its asset the balance
    /// still grows and the command completes at once.
    /// </summary>
    [Collection("App")]
    public sealed class CoinsFlyAnimationTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "coins-fly-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public CoinsFlyAnimationTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.SetRealBalance(1000));
        }

        [Fact]
        public async Task PlaysTheCoinAnimationInTheContainerAndCompletesWhenItHasEnded()
        {
            await _app.Resolve<IRemoteAssetsHandler>().RequestAndWait("coins_premade_fly_animation", default);
            var container = _app.Host.Run(() => new ContainerNode(_app.Game));

            // The animation is made, shown in the container and ends (its states played) before the command completes.
            var played = _app.Host.Run(() => _session.Resolve<ICommandFactory>().Get<IShowCoinsFlyFixedAnimationCommand>()
                .Execute(new CoinsFlyFixedAnimationParameters(container, 250)));

            Assert.Same(played, await Task.WhenAny(played, Task.Delay(5000)));
            Assert.Empty(_app.Host.Run(() => container.Children.ToList()));
            Assert.Equal(1250, _session.Resolve<IBalanceProvider>().Balance.RealBalance);
        }

        [Fact]
        public async Task WithoutItsAssetTheBalanceStillGrowsAndNothingPlays()
        {
            var container = _app.Host.Run(() => new ContainerNode(_app.Game));

            await _app.Host.Run(() => _session.Resolve<ICommandFactory>().Get<IShowCoinsFlyFixedAnimationCommand>()
                .Execute(new CoinsFlyFixedAnimationParameters(container, 250, 5000)));

            Assert.Empty(_app.Host.Run(() => container.Children.ToList()));
            Assert.Equal(5000, _session.Resolve<IBalanceProvider>().Balance.RealBalance);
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
