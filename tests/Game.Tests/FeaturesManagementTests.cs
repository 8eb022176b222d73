/*
 * Checks the session's features management service against a local game server. One test reads the
 * active features list from the server path and queries single features with IsFeatureEnabled. The
 * other loads a list, then pushes two messaging frames in order: an empty list followed by a
 * one-feature list. It expects the state-changed event to carry only the second list, which
 * replaces the first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.FeaturesManagement.API.Model;
using BRITEVEX.FeaturesManagement.API.Service;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/FeaturesManagement in the running program: the signed-in session's features service reads the player's
    /// active features from the features management service (the server stand-in) and takes the lists the server
    /// pushes.
    /// </summary>
    [Collection("App")]
    public sealed class FeaturesManagementTests : IDisposable
    {
        /// <summary>
        /// Path the service reads the active features list from.
        /// </summary>
        private const string FeaturesPath = "features-management/active-features";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public FeaturesManagementTests()
        {
            // Set before TestApp.Start so the app talks to this fixture's server.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public async Task ReadsTheActiveFeaturesFromTheServer()
        {
            // The entry with an empty featureId is expected to be dropped, so "clans", "", "lotto"
            // yields "clans", "lotto".
            _server.Store(FeaturesPath, "{\"features\":[{\"featureId\":\"clans\"},{\"featureId\":\"\"},{\"featureId\":\"lotto\"}]}");
            var service = _session.Resolve<IFeaturesManagementService>();

            var features = await service.UpdateFeatures();

            Assert.Equal(new[] { "clans", "lotto" }, features.AllFeatures.Select(f => f.Id));
            Assert.True(service.IsFeatureEnabled(new GameFeatureModel("lotto")));
            // A feature the server did not list reads as disabled.
            Assert.False(service.IsFeatureEnabled(new GameFeatureModel("wall")));
        }

        [Fact]
        public async Task TakesAPushedListAndIgnoresAnEmptyOne()
        {
            _server.Store(FeaturesPath, "{\"features\":[{\"featureId\":\"clans\"}]}");
            var service = _session.Resolve<IFeaturesManagementService>();
            await service.UpdateFeatures();
            FeaturesModel pushed = null;
            // Subscribed after the initial load so the event only reports lists taken from pushes.
            service.FeaturesStateChanged += model => pushed = model;

            // The empty list is pushed first; if it were taken, the wait below could end with an
            // empty list and Assert.Single would fail.
            _server.Push("messaging", Frame("f1", "{\"features\":[]}"));
            _server.Push("messaging", Frame("f2", "{\"features\":[{\"featureId\":\"wall\"}]}"));

            FeatureLogin.WaitUntil(() => pushed != null);
            Assert.Equal("wall", Assert.Single(pushed.AllFeatures).Id);
            Assert.True(service.IsFeatureEnabled(new GameFeatureModel("wall")));
            // The pushed list replaces the loaded one, so "clans" is no longer enabled.
            Assert.False(service.IsFeatureEnabled(new GameFeatureModel("clans")));
        }

        /// <summary>
        /// Wraps a payload in a messaging frame of type features-management.new-features; each
        /// frame gets its own id.
        /// </summary>
        private static string Frame(string id, string payload) =>
            $"{{\"id\":\"{id}\",\"type\":\"features-management.new-features\",\"payload\":{payload}}}";

        public void Dispose()
        {
            // Disposing the session on the host thread first stops its work before the app and
            // server go away.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
