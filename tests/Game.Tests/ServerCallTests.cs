using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using SF.Common.Dal.Communicators;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Server calls from the running program: its IRequestConveyor (with the retry step) against the
    /// server stand-in, which the test starts and to which it points the program's server:base_url.
    /// </summary>
    [Collection("App")]
    public sealed class ServerCallTests : IDisposable
    {
        // A service at the server's root whose answers are the data itself; its address is the program's server:base_url.
        private static readonly RpcAddress ProfileRpc = new RpcAddress(ServerCommunicator.Infrastructure, "profile");

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public ServerCallTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_minimal_response_times_ms", "200,200");
            _app = TestApp.Start();
            _server.Store("profile", "{\"name\":\"Ann\"}");
        }

        [Fact]
        public async Task RetriesAServerErrorAndGetsTheStoredAnswer()
        {
            _server.Enqueue("profile", 503);

            var profile = await _app.Resolve<IRequestConveyor>().MakeRequest<ProfileDto>(
                ProfileRpc, () => new { user_id = "7" }, new RequestExecutionParams(true));

            Assert.Equal("Ann", profile.name);
            var requests = _server.RequestsTo("profile");
            Assert.Equal(2, requests.Count);
            Assert.Equal("user_id=7", requests[1].Body);
        }

        [Fact]
        public async Task WaitsAsLongAsRetryAfterSaysOn429()
        {
            _server.Enqueue("profile", 429, headers: new Dictionary<string, string> { { "Retry-After", "1" } });

            var profile = await _app.Resolve<IRequestConveyor>().MakeRequest<ProfileDto>(
                ProfileRpc, () => new { user_id = "7" }, new RequestExecutionParams(true));

            Assert.Equal("Ann", profile.name);
            var requests = _server.RequestsTo("profile");
            Assert.Equal(2, requests.Count);
            // Retry-After: 1 overrides the configured 200 ms.
            Assert.True(requests[1].ReceivedAt - requests[0].ReceivedAt >= TimeSpan.FromMilliseconds(900));
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_minimal_response_times_ms", null);
        }

        public class ProfileDto
        {
            public string name;
        }
    }
}
