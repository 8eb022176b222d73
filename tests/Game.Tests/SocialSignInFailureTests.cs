using System;
using BRITEVEX.Arena.Login;
using BRITEVEX.Mobile.Login.Platforms.View;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A social sign-in that fails for a reason its strategies leave to the last one, in the program started through its
    /// entry point: the player taps Mail.ru on the login screen while nothing answers at the network's address; the
    /// sign-in shows the contact-support popup, the login screen stays, and the app runs until its input ends.
    /// </summary>
    [Collection("App")]
    public sealed class SocialSignInFailureTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();

        public SocialSignInFailureTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_mailru_base_url", "http://127.0.0.1:9/");
        }

        public void Dispose()
        {
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_mailru_base_url", null);
        }

        [Fact]
        public void A_Mailru_sign_in_that_cannot_reach_the_network_asks_to_contact_support_and_the_app_stays_up()
        {
            var app = TestApp.StartThroughMain(null);
            using (app)
            {
                FeatureLogin.WaitUntil(() => app.Host.Run(() => FeatureLogin.Find<LoginScreenWithOneConnect>(app.Game.RootCanvas)) != null);

                app.Input("tap btn_mailru");

                FeatureLogin.WaitUntil(() => app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.ControlNode>(app.Game.RootCanvas, "ContactSupportPopup")) != null);
                Assert.NotNull(app.Host.Run(() => FeatureLogin.Find<LoginScreenWithOneConnect>(app.Game.RootCanvas)));
                Assert.Null(app.Resolve<StartupLogin>().AuthenticatedScope);
            }

            Assert.Equal(0, app.ExitCode);
        }
    }
}
