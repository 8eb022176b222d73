using System;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using EventBus;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 051's first-time-user housekeeping in the signed-in program: crash reporting switches to the regular app secret
    /// once a level-up passes the configured level, and a first social sign-in ticks the share checkbox.
    /// </summary>
    [Collection("App")]
    public sealed class FtueTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private TestApp _app;

        public FtueTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
        }

        public void Dispose()
        {
            _app?.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        [Fact]
        public void SwitchesToTheRegularAppSecretWhenALevelUpPassesTheConfiguredLevel()
        {
            _app = TestApp.Start(dynamicConfig: new System.Collections.Generic.Dictionary<string, object> { ["ftue_config:appcenter_to_level"] = 5 });
            FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var appSettings = _app.Resolve<IAppSettings>();

            LevelUpFinished(5);
            Assert.False(appSettings.UseRegularAppSecret.Value);

            LevelUpFinished(6);
            Assert.True(appSettings.UseRegularAppSecret.Value);
        }

        [Fact]
        public void AFirstSocialSignInTicksTheShareCheckboxAndAReminderUnticksItLater()
        {
            _app = TestApp.Start();
            var appSettings = _app.Resolve<IAppSettings>();
            var gamerSettings = _app.Resolve<IGamerSettings>();
            var session = FeatureLogin.LogIn(_app, _server, LoginMode.Facebook).GetAwaiter().GetResult();

            FeatureLogin.WaitUntil(() => appSettings.HasUserEverLoggedIn.Value);
            Assert.True(gamerSettings.ShareCheckboxStateChecked.Value);

            // The next session of the same player: the box stays as it is until a registration reminder is shown.
            session.Dispose();
            FeatureLogin.LogIn(_app, _server, LoginMode.Facebook).GetAwaiter().GetResult();
            _app.Host.Idle(100);
            Assert.True(gamerSettings.ShareCheckboxStateChecked.Value);
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.RegistrationReminders", "RegistrationReminderShown"));
            Assert.False(gamerSettings.ShareCheckboxStateChecked.Value);
        }

        private void LevelUpFinished(int level) =>
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:LevelUp", "LevelUpFinished", level));
    }
}
