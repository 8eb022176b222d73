using System;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Segmentation;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Extenders;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.StaticAssetsLoadingSettings;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Utils.TaskResultNode;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 008's InnerCircle availability in a signed-in session: the login loads the player's feature flags (099's
    /// loading steps, as SegmentationTests runs them) and the flag holds once the InnerCircle assets are loaded.
    /// </summary>
    [Collection("App")]
    public sealed class StaticAssetsLoadingSettingsTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public StaticAssetsLoadingSettingsTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private async Task<ILifetimeScope> LogInWithFeatures(params string[] featureIds)
        {
            // The stored reply has no segment ids and only the feature ids that were passed, so
            // the player's flags come only from the caller.
            _server.Store("game_features/v2", new JObject { ["segmentIds"] = new JArray(), ["featureIds"] = new JArray(featureIds) }.ToString());
            var scope = _app.Container.BeginLifetimeScope("Authenticated", b =>
            {
                b.RegisterInstance(new GameSession("7", "s-1")).As<IGameSession>();
                b.RegisterType<GetGameFeaturesExtender>();
                b.RegisterType<SaveGameFeaturesExtender>();
            });
            // The chain runs the get extender before the save extender. Awaiting it means the
            // flags are saved before any settings are resolved.
            await new TaskResultNodeChain(scope.Resolve<GetGameFeaturesExtender>(), scope.Resolve<SaveGameFeaturesExtender>()).Execute();
            return scope;
        }

        [Fact]
        public async Task InnerCircle_is_available_once_its_assets_are_loaded_for_a_player_in_its_segment()
        {
            using (var scope = await LogInWithFeatures(GameFeatureString.InnerCircle.Id))
            {
                var settings = scope.Resolve<IInnerCircleAvailableSettings>();
                // Having the feature is not enough on its own, because the assets have not been
                // loaded yet.
                Assert.False(settings.IsAvailable);

                settings.AssetsLoaded = true;

                // A fresh resolve from the same scope is expected to see the flag that was set on
                // the earlier instance.
                Assert.True(scope.Resolve<IInnerCircleAvailableSettings>().IsAvailable);
            }
        }

        [Fact]
        public async Task InnerCircle_stays_unavailable_for_a_player_outside_its_segment()
        {
            // Trophies is a feature other than InnerCircle, so this player lacks the InnerCircle
            // flag.
            using (var scope = await LogInWithFeatures(GameFeatureString.Trophies.Id))
            {
                var settings = scope.Resolve<IInnerCircleAvailableSettings>();
                settings.AssetsLoaded = true;

                Assert.False(settings.IsAvailable);
            }
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            // Clears the URL so that later tests in the "App" collection do not inherit this
            // server's address.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
