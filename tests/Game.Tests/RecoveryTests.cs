/*
 * Checks that a bus request for recovery features makes the app fetch the recoverable types from
 * the recovery service and publish them back on the bus. The constructor points the app at the
 * local server, sets the recovery path and signs in. The test subscribes, seeds a reply, publishes
 * a request and waits for each publication, including an empty one after a failed call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.Recovery.Api.EventBusParams;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's recovery in the signed-in program: a feature's request for the recoverable types has them read from the
    /// recovery service and published to the features that resume unfinished games.
    /// </summary>
    [Collection("App")]
    public sealed class RecoveryTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public RecoveryTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The path is the server base URL plus "recovery/", so the service's calls land on
            // recovery/recoverableTypes.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:recovery_service_path", _server.BaseUrl + "recovery/");
            // Before the lobby, whose features ask for the recovery themselves.
            _session = FeatureLogin.SignIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone, new BRITEVEX.Segmentation.API.GameFeature[0]).GetAwaiter().GetResult();
        }

        [Fact]
        public void AFeaturesRequestPublishesTheRecoverableTypesFromTheService()
        {
            var published = new List<List<string>>();
            var bus = _session.Resolve<IEventBusService>();
            // Disposing the subscription at the end of the block stops recording, so exactly the
            // two requests' publications are checked.
            using (bus.Subscribe<RecoverableTypesParams>("BRITEVEX.Recovery", "PublishRecoverableTypes", p => published.Add(p.RecoverableTypes)))
            {
                _server.Store("recovery/recoverableTypes", "{\"types\":[\"SicBo\",\"Slotohotel_3\"]}");
                _app.Host.Run(() => bus.PublishSimple("BRITEVEX.Recovery", "RequestRecoveryFeaturesUpdate"));
                FeatureLogin.WaitUntil(() => published.Count == 1);

                // A failed call publishes no types.
                _server.Enqueue("recovery/recoverableTypes", 404);
                _app.Host.Run(() => bus.PublishSimple("BRITEVEX.Recovery", "RequestRecoveryFeaturesUpdate"));
                FeatureLogin.WaitUntil(() => published.Count == 2);
            }

            Assert.Equal(new[] { "SicBo", "Slotohotel_3" }, published[0]);
            Assert.Empty(published[1]);
            // The first call carries the signed-in user's id, 7, in its query string.
            Assert.Contains("userId=7", _server.RequestsTo("recovery/recoverableTypes").First().Query);
        }

        public void Dispose()
        {
            // The session scope is disposed on the host before the app and server shut down.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
