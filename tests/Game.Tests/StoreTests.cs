using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Exceptions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 108's store from the running program: once the player has signed in and the feature modules start, its
    /// root controller answers the bus request "BRITEVEX.Store"/"ResetPaymentPage" (as the gems offer sends it) by
    /// asking the store service on the server stand-in to reset the page.
    /// </summary>
    [Collection("App")]
    public sealed class StoreTests : IDisposable
    {
        private const string ResetPath = "store/reset/5";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public StoreTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        /// <summary>Signs in; the store's feature module starts (it needs no feature flag).</summary>
        private async Task<ILifetimeScope> LogIn()
        {
            var scope = await FeatureLogin.LogIn(_app, _server);
            _app.Host.Idle();
            return scope;
        }

        private Task<UnitSerializable> ResetPage(int pageTypeId) =>
            _app.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("BRITEVEX.Store", "ResetPaymentPage",
                new ResetPaymentPageRequest { PageTypeId = pageTypeId }).Task;

        [Fact]
        public async Task Resetting_a_payment_page_asks_the_store_service()
        {
            _server.Store(ResetPath, "");

            using (await LogIn())
            {
                var answer = await ResetPage(5).WaitAsync(TimeSpan.FromSeconds(5));

                Assert.NotNull(answer);
                var request = Assert.Single(_server.RequestsTo(ResetPath));
                Assert.Equal("GET", request.Method);
            }
        }

        [Fact]
        public async Task A_failed_reset_is_only_logged_and_the_caller_still_gets_its_answer()
        {
            // Nothing is stored for the path: the retry after the server error gets 404.
            _server.Enqueue(ResetPath, 500);

            using (await LogIn())
            {
                var answer = await ResetPage(5).WaitAsync(TimeSpan.FromSeconds(5));

                Assert.NotNull(answer);
                Assert.Equal(2, _server.RequestsTo(ResetPath).Count);
            }
        }

        [Fact]
        public async Task The_store_stops_answering_when_the_session_ends()
        {
            _server.Store(ResetPath, "");
            var scope = await LogIn();

            scope.Dispose();
            _app.Host.Idle();

            Assert.Throws<EventBusNoSubscribersException>(() => _app.Resolve<IEventBusService>().PublishRequest<UnitSerializable>(
                "BRITEVEX.Store", "ResetPaymentPage", new ResetPaymentPageRequest { PageTypeId = 5 }));
            Assert.Empty(_server.RequestsTo(ResetPath));
        }

        /// <summary>The request as its senders (057's gems offer) write it.</summary>
        private class ResetPaymentPageRequest : IFastSerializable
        {
            public int PageTypeId;

            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { { nameof(PageTypeId), PageTypeId } };
        }
    }
}
