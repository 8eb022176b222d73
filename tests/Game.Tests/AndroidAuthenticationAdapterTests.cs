/*
 * Starts the program against a test server and checks how its sign-in services are composed. It
 * counts the container's registrations for the standalone connect API, the standalone flow and the
 * general authentication flow. It checks that the social sign-in flows resolve to adapter types,
 * compared by full type name. It then runs the standalone sign-in and compares the body of the one
 * request sent to the Android registration path with the device identification service. The
 * server's base URL goes into the environment before the program starts and is cleared after
 * disposal.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac.Core;
using BRITEVEX.Authentication.AppleSignIn.Flow;
using BRITEVEX.Authentication.Facebook.Flow;
using BRITEVEX.Authentication.Flow;
using BRITEVEX.Authentication.Standalone.Connect;
using BRITEVEX.Authentication.Standalone.Flow;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Env;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 027's Android composition of the sign-in modules in the started program: the start registers each module it
    /// composes once, through it, so the social sign-ins resolve to 068's adapters, and the guest registration sends
    /// the device's Android ids.
    /// </summary>
    [Collection("App")]
    public sealed class AndroidAuthenticationAdapterTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public AndroidAuthenticationAdapterTests()
        {
            // Set before TestApp.Start so that the program started next sends its requests to this
            // server, including the Android registration checked below. Dispose clears it again.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        /// <summary>
        /// Counts the container's registrations for service type T. A module composed twice would
        /// give 2 where 1 is expected.
        /// </summary>
        private int Registrations<T>() => _app.Container.ComponentRegistry.RegistrationsFor(new TypedService(typeof(T))).Count();

        [Fact]
        public async Task The_start_registers_the_Android_sign_in_once_with_the_adapters_in_front()
        {
            Assert.Equal(1, Registrations<IStandaloneConnectServiceApi>());
            Assert.Equal(1, Registrations<IStandaloneAuthenticationFlow>());
            Assert.Equal(2, Registrations<IAuthenticationFlow>());
            Assert.Equal("BRITEVEX.Mobile.Authentication.Adapter.Facebook.Flow.ConnectWithStandaloneAfterAuthentication",
                _app.Resolve<IFacebookAuthenticationFlow>().GetType().FullName);
            Assert.Equal("BRITEVEX.Mobile.Authentication.Adapter.AppleSignIn.Flow.ConnectWithStandaloneAfterAuthentication",
                _app.Resolve<IAppleSignInAuthenticationFlow>().GetType().FullName);

            await _app.Resolve<IStandaloneAuthenticationFlow>().Authenticate();

            // Single throws unless exactly one request reached the registration path, so the guest
            // registration must be sent once per Authenticate.
            var registration = JObject.Parse(_server.RequestsTo("register/android").Single().Body);
            var device = _app.Resolve<IDeviceIdentification>();
            // Checked non-empty first, so that the equality with the device's id below cannot pass
            // with both sides null or empty.
            Assert.False(string.IsNullOrEmpty((string)registration["androidId"]));
            Assert.Equal(device.AndroidId, (string)registration["androidId"]);
            Assert.Equal(device.OUid, (string)registration["odid"]);
        }
    }
}
