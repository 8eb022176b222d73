/*
 * Checks that IBundlesService, resolved from a logged-in session, reads a bundle by id from the
 * "bundles" path with typed SKU data, and returns the same object for a repeated id. The app
 * starts in the constructor, but login happens inside the test after the response is stored.
 * Dispose therefore skips the session when it is still null.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Bundles.API;
using BRITEVEX.SkuHandler.API.Model.Data;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's bundles in the started program: bundle descriptions read by id from the bundles service, their SKU units
    /// with typed data, kept so that a second read of the same bundles asks the service nothing.
    /// </summary>
    [Collection("App")]
    public sealed class BundlesTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public BundlesTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task BundlesAreReadByIdWithTheirSkuUnits()
        {
            // The two SKU units have different data shapes: an amount for u-1 and a packageId for
            // u-2. Each is read below with its matching model.
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"Daily\",\"skuUnits\":[" +
                "{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":2,\"data\":{\"amount\":5000}}," +
                "{\"id\":\"u-2\",\"skuId\":\"43\",\"multiplier\":1,\"data\":{\"packageId\":\"pack-7\"}}]}]");
            _session = await FeatureLogin.LogIn(_app, _server);
            var service = _session.Resolve<IBundlesService>();

            var bundle = Assert.Single(await service.GetBundlesListWithCache(new[] { "b-1" }));

            // FilteredSkuUnits has length 2, so neither unit was filtered out.
            Assert.Equal(("b-1", "Daily", 2), (bundle.Id, bundle.Name, bundle.FilteredSkuUnits.Length));
            Assert.Equal(("u-1", 2, 5000d), (bundle.AllSkuUnits[0].Id, bundle.AllSkuUnits[0].Multiplier, bundle.AllSkuUnits[0].GetData<SkuDataAmountModel>().Amount));
            Assert.Equal("pack-7", bundle.AllSkuUnits[1].GetData<SkuDataSlotoCardModel>().PackageId);
            // The requested ids travel in the query as bundleIds.
            Assert.Contains("bundleIds=b-1", Assert.Single(_server.RequestsTo("bundles")).Query);

            // Assert.Same requires the very same instance, and the request count stays at one, so
            // the second read was served from the cache.
            Assert.Same(bundle, Assert.Single(await service.GetBundlesListWithCache(new[] { "b-1" })));
            Assert.Single(_server.RequestsTo("bundles"));
        }

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
