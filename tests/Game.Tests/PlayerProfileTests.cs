using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Trophies.UI;
using BRITEVEX.PlayerProfile.View;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using EventBus;
using Monosyne.Scene.V3;
using Server;
using SF.Common.UI;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's player profile with its tabs (091, 090 trophies, 088 inbox) in the running program: opened on
    /// "BRITEVEX.PlayerProfile"/"OpenPlayerProfile" it reads its layout from the profile service ("info") and shows the
    /// home page and the left panel's tabs; a tab reads its page's data ("details") and shows the page.
    /// </summary>
    [Collection("App")]
    public sealed class PlayerProfileTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "player-profile-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public PlayerProfileTests()
        {
            WriteScenes();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:player_profile_service_path", _server.BaseUrl + "player_profile/");
            _session = FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone,
                new[] { GameFeature.PlayerProfile },
                GameFeatureString.PlayerProfile, GameFeatureString.Trophies, GameFeatureString.Inbox).GetAwaiter().GetResult();
        }

        [Fact]
        public void Opens_on_the_home_page_with_the_tabs_of_its_sub_features()
        {
            _server.Store("player_profile/info", Info(Trophies("GOLD", 3)));

            var view = Open(PlayerProfilePageType.Home);

            Assert.Contains("userId=7", _server.RequestsTo("player_profile/info").Single().Query);
            _app.Host.Run(() =>
            {
                Assert.NotNull(view.FindByType<TrophiesNavigationView>().SingleOrDefault());
                Assert.Equal("3", view.FindByType<TrophiesHomeScrollView>().Single()._txtGold.Text);
            });
        }

        private PlayerProfileView Open(PlayerProfilePageType page)
        {
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.PlayerProfile", "OpenPlayerProfile", page));
            PlayerProfileView view = null;
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() =>
                _app.Resolve<IObservableViewContext>().ViewContext.View.FindByType<PlayerProfileView>().FirstOrDefault())) != null);
            return view;
        }

        private static string Info(params string[] subFeatures) =>
            "{\"name\":\"Bob\",\"subFeatures\":[" + string.Join(",", subFeatures) + "]}";

        private static string Trophies(string type, int amount) =>
            "{\"name\":\"trophies\",\"priority\":1,\"position\":\"Left\",\"info\":{\"data\":{\"aggregate\":[" +
            "{\"service\":{\"code\":0},\"source\":\"trophies-short\",\"data\":{\"medals\":[{\"type\":\"" + type + "\",\"amount\":" + amount + "}]}}]}}}";

        /// <summary>The profile's scenes, as blank placeholders in the content.</summary>
        private void WriteScenes()
        {
            var types = typeof(PlayerProfileView).Assembly.GetTypes()
                .Where(t => t.Namespace != null && (t.Namespace.StartsWith("BRITEVEX.PlayerProfile") ||
                                                    t.Namespace.StartsWith("BRITEVEX.Common.Profile") ||
                                                    t.Namespace.StartsWith("BRITEVEX.CommonViews.Popups")));
            foreach (var attribute in types.Select(t => t.GetCustomAttribute<SceneResourceAttribute>(false)).Where(a => a != null))
            {
                var file = Path.Combine(_root, attribute.Path);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "");
            }
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
