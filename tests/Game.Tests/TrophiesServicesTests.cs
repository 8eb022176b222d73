/*
 * Checks the trophies API resolved from a signed-in session against a local server. Stored JSON
 * answers are read into DTOs, and requests carry the session's user and session ids. An error
 * status fails the call with no second request. Error bodies become error codes, or an
 * invalid-response failure when they give no code. The error-body tests skip the session and call
 * the request conveyor directly, with a TrophiesServerCommunicator built on the server's trophies
 * path. They turn off the success check so that the body itself can be read. Each test starts its
 * own server and app, and Dispose stops both.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Autofac;
using BRITEVEX.Trophies.Services.Api;
using BRITEVEX.Trophies.Services.Dto;
using Core.Http;
using DynamicConfig;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 111 in the started program: a signed-in player's trophy calls to the trophies service (its address in the
    /// dynamic config, as the server's stage data gives it), and the service's error bodies read as error codes.
    /// </summary>
    [Collection("App")]
    public sealed class TrophiesServicesTests : IDisposable
    {
        /// <summary>
        /// Started once per test instance; its BaseUrl reaches the app through the environment
        /// variable set before the app starts.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public TrophiesServicesTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task A_machines_trophy_board_its_summary_and_the_machines_are_read_for_the_session()
        {
            // The second trophy has earnedTimes and earnedTs but no progress; the first has
            // progress but neither of the others.
            _server.Store("trophies/regular/state/14", "{\"group\":\"ACE1\",\"status\":\"active\",\"total\":60,\"earned\":23," +
                "\"trophies\":[{\"index\":0,\"type\":\"figure\",\"state\":\"red\",\"progress\":0},{\"index\":1,\"type\":\"figure\",\"state\":\"gold\",\"earnedTimes\":1,\"earnedTs\":1584079769}]}");
            _server.Store("trophies/regular/machine-info/14", "{\"group\":\"ACE1\",\"status\":\"active\",\"minBetAmount\":2000,\"total\":40,\"earned\":0,\"purplePromo\":{\"ttl\":180,\"limited\":true}}");
            _server.Store("trophies/regular/machines", "{\"machineIds\":[14,16,17]}");

            // Resolving from the login scope gives the API bound to the signed-in session, and
            // leaving the using block disposes that scope.
            using (var scope = await FeatureLogin.LogIn(_app, _server))
            {
                var trophies = scope.Resolve<ITrophiesApi>();
                var state = await trophies.GetTrophiesState(14);
                var info = await trophies.GetMachineInfo(14);
                var machines = await trophies.GetMachines();

                Assert.Equal(("ACE1", "active", 60, 23), (state.group, state.status, state.total, state.earned));
                // The first trophy's JSON has no earnedTimes, so it reads as null, and its missing
                // earnedTs reads as 0.
                Assert.Equal(new[] { ("red", (int?)null, 0L), ("gold", (int?)1, 1584079769L) }, state.trophies.Select(t => (t.state, t.earnedTimes, t.earnedTs)));
                Assert.Equal((2000.0, 40, 0, 180f, true), (info.minBetAmount, info.total, info.earned, info.purplePromo.ttl, info.purplePromo.limited));
                Assert.Equal(new[] { 14, 16, 17 }, machines.machineIds);
                // Exactly one request reached the state path: a POST whose query carries user_id=7
                // and session_id=s-1 from the sign-in.
                var request = Assert.Single(_server.RequestsTo("trophies/regular/state/14"));
                Assert.Equal("POST", request.Method);
                Assert.Contains("user_id=7", request.Query);
                Assert.Contains("session_id=s-1", request.Query);
            }
        }

        [Fact]
        public async Task An_error_answer_fails_the_call_without_a_retry()
        {
            // The queued 503 answers the first request, and the stored body would answer a second
            // one. A single recorded request therefore shows that no retry was made.
            _server.Enqueue("trophies/regular/machines", 503);
            _server.Store("trophies/regular/machines", "{\"machineIds\":[14]}");

            using (var scope = await FeatureLogin.LogIn(_app, _server))
            {
                // The 503 surfaces to the caller as NoResponseException.
                await Assert.ThrowsAsync<NoResponseException>(() => scope.Resolve<ITrophiesApi>().GetMachines());
                Assert.Single(_server.RequestsTo("trophies/regular/machines"));
            }
        }

        /// <summary>
        /// Queues a 400 with the given body and sends one raw POST to regular/machines through the
        /// app's conveyor. ensureResponseSuccess: false keeps the error status from throwing at
        /// once, so the tests can read the body through GetResultSafe or GetResult.
        /// </summary>
        private Task<ApiResponse<TrophiesMachinesDto>> AskWithErrorBody(string body)
        {
            _server.Enqueue("trophies/regular/machines", 400, body);
            var communicator = new TrophiesServerCommunicator(_server.BaseUrl + "trophies/");
            return _app.Resolve<IRequestConveyor>().MakeRawRequest<TrophiesMachinesDto>(
                new RpcAddress(communicator, "regular/machines", RequestPlacement.Url, HttpMethod.Post), () => null,
                new RequestExecutionParams(false), false, ensureResponseSuccess: false);
        }

        [Fact]
        public async Task The_services_error_body_gives_its_code()
        {
            // The code comes as the string "4011" and the message as text.
            var response = await AskWithErrorBody("{\"code\":\"4011\",\"message\":\"no such machine\"}");

            // GetResultSafe returns the error without throwing; the next assertion checks that
            // GetResult throws ApiResponseException with the same code.
            var result = response.GetResultSafe();
            // The string code "4011" is read as the number 4011L, and the message becomes the
            // error description.
            Assert.Equal((4011L, "no such machine"), (result.ErrorCode, result.ErrorDescription));
            Assert.Equal(4011L, Assert.Throws<ApiResponseException>(() => response.GetResult()).ErrorCode);
        }

        /// <summary>
        /// Three bodies give no usable code: a code of "0", no code field, and an empty body. Each
        /// makes GetResult throw InvalidResponseException rather than ApiResponseException.
        /// </summary>
        [Theory]
        [InlineData("{\"code\":\"0\",\"message\":\"ok?\"}")]
        [InlineData("{\"message\":\"no code\"}")]
        [InlineData("")]
        public async Task An_error_body_without_a_code_is_an_invalid_answer(string body)
        {
            var response = await AskWithErrorBody(body);

            Assert.Throws<InvalidResponseException>(() => response.GetResult());
        }

        public void Dispose()
        {
            // The app is disposed before the server, and then the server address variable is
            // cleared for the next class.
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
