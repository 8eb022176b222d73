/*
 * Opens a feature's info screen through IOpenFeatureInfoCommand and drives its popup by tapping
 * its buttons. StorePack writes a pack to the server's assets path: a manifest naming two pages,
 * an entry with each page's image URL, and optionally a video entry. Open runs the command inside
 * the host's Run and returns its task, which the tests await once the popup is closed. Popup and
 * Page look up the popup and its current page image in the root view's scene graph, and Popup
 * gives null while no popup is shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.FeatureInfo.API.Context;
using BRITEVEX.FeatureInfo.Common.Bootstrap.Command;
using BRITEVEX.FeatureInfo.FeatureInfoMain.View;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.View;
using BRITEVEX.Orchestrator.Registration;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using SF.Common.View.Communication;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/FeatureInfo in the signed-in program: opening a feature's info screen loads its pack (the manifest's pages
    /// and the video) from the server stand-in, shows the first page in the popup, pages through them with the arrows,
    /// and ends when the player closes it.
    /// </summary>
    [Collection("App")]
    public sealed class FeatureInfoTests : IDisposable
    {
        /// <summary>
        /// A temporary directory unique to each test instance; Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "feature-info-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public FeatureInfoTests()
        {
            // Both settings are set before the app starts and cleared again in Dispose.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Joins a path to the server's base URL with exactly one slash between them: a base ending
        /// in a slash is trimmed first, then one is added before cdn/p1.png.
        /// </summary>
        private string Url(string path) => _server.BaseUrl.TrimEnd('/') + "/" + path;

        private void StorePack(string videoUrl)
        {
            // Image bodies for the two pages; the page entries below point at these URLs.
            _server.Store("cdn/p1.png", "P1");
            _server.Store("cdn/p2.png", "P2");
            // The manifest lists page1 and page2 in that order, and the entries with those names
            // carry the URLs of the page images.
            var items = new JArray(
                Item("feature_info_manifest", 3, "{\"pageResources\":[\"page1\",\"page2\"]}"),
                Item("page1", 2, Url("cdn/p1.png")),
                Item("page2", 2, Url("cdn/p2.png")));
            // With a null video URL the video entry is left out, which the tests expect to hide
            // the video button.
            if (videoUrl != null)
                items.Add(Item("feature_info_video", 1, videoUrl));
            _server.Store("assets", new JArray(new JObject { ["id"] = "feature_info_tips", ["data"] = items }).ToString());
        }

        private static JObject Item(string name, int type, string data) => new JObject { ["name"] = name, ["type"] = type, ["data"] = data };

        private Task Open()
        {
            // The context places the screen under the orchestrator's root view context, with the
            // name tips.
            var context = new FeatureInfoContext(_app.Resolve<IModulesOrchestrator>().RootViewContext, "tips");
            // Returns the command's task without awaiting it, so the test can drive the popup
            // while the command is still running.
            return _app.Host.Run(() => _session.Resolve<IOpenFeatureInfoCommand>().Execute(context));
        }

        private FeatureInfoView Popup() =>
            _app.Host.Run(() => FeatureLogin.Find<FeatureInfoView>(((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View));

        /// <summary>
        /// The page shown is read from the URL of the WebImageNode under the popup's background
        /// holder.
        /// </summary>
        private string Page(FeatureInfoView popup) => _app.Host.Run(() => FeatureLogin.Find<WebImageNode>(popup._backgroundHolder).Url);

        [Fact]
        public async Task PagesThroughTheFeaturesInfoUntilClosed()
        {
            StorePack(Url("cdn/intro.mp4"));

            var open = Open();

            FeatureLogin.WaitUntil(() => Popup() != null);
            var popup = Popup();
            Assert.Equal(Url("cdn/p1.png"), Page(popup));
            _app.Host.Run(() =>
            {
                // On the first of two pages back is disabled and next is enabled; on the second it
                // is the other way round.
                Assert.True(popup._backBtn.Disabled);
                Assert.False(popup._nextBtn.Disabled);
                Assert.True(popup._videoBtn.Visible);
                popup._nextBtn.Tap();
            });
            Assert.Equal(Url("cdn/p2.png"), Page(popup));
            _app.Host.Run(() =>
            {
                Assert.False(popup._backBtn.Disabled);
                Assert.True(popup._nextBtn.Disabled);
                popup._nextBtn.Tap();
            });
            // A tap on the disabled next button leaves the second page shown.
            Assert.Equal(Url("cdn/p2.png"), Page(popup));

            _app.Host.Run(() => popup._closeBtn.Tap());
            // The command's task should end once the popup is closed; the five-second limit fails
            // the test if it does not.
            await open.WaitAsync(TimeSpan.FromSeconds(5));
            Assert.Null(Popup());
        }

        [Fact]
        public async Task ThePagesVideoPlaysFromTheVideoButton()
        {
            StorePack(Url("cdn/intro.mp4"));
            var open = Open();
            FeatureLogin.WaitUntil(() => Popup() != null);
            var popup = Popup();
            var root = ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

            _app.Host.Run(() => popup._videoBtn.Tap());

            // The video plays in a node with id InAppVideoPopup under the root view; the info
            // popup's video button stays disabled until that node's CloseBtn is tapped.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ContainerNode>(root, "InAppVideoPopup") != null));
            var video = _app.Host.Run(() => FeatureLogin.Find<ContainerNode>(root, "InAppVideoPopup"));
            _app.Host.Run(() => Assert.True(popup._videoBtn.Disabled));
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(video, "CloseBtn").Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => !popup._videoBtn.Disabled));

            _app.Host.Run(() => popup._closeBtn.Tap());
            await open.WaitAsync(TimeSpan.FromSeconds(5));
        }

        [Fact]
        public void APackWithoutAVideoHidesTheVideoButton()
        {
            // No video entry, so the popup is expected to show its video button hidden.
            StorePack(null);

            Open();

            FeatureLogin.WaitUntil(() => Popup() != null);
            _app.Host.Run(() => Assert.False(Popup()._videoBtn.Visible));
        }

        [Fact]
        public void APackWithoutPagesShowsTheErrorPopupInsteadOfAnEmptyScreen()
        {
            // A manifest with an empty page list and no page entries.
            _server.Store("assets", new JArray(new JObject
            {
                ["id"] = "feature_info_tips",
                ["data"] = new JArray(Item("feature_info_manifest", 3, "{\"pageResources\":[]}"))
            }).ToString());
            // The error popup is looked up under the observable view context's view, not under the
            // root view where the info popup is found.
            var screen = ((ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).View;

            Open();

            // An empty page list gives an ErrorPopup, and no info popup is shown.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ErrorPopup>(screen) != null));
            Assert.Null(Popup());
        }

        public void Dispose()
        {
            // The session scope ends inside the host's Run before the app and server are disposed.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Deleting the temporary root is best effort: an IOException is ignored.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
