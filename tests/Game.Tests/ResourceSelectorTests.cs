/*
 * Drives the resource selector popup against GameServerStandIn and ArtifactoryStandIn. The
 * constructor writes scene files into a temp content root, sets the settings, starts the app,
 * signs in, installs package "ui" 1.0 for slot 42 in the remote assets map, the assets provider
 * and the bundle repository, and lists three builds in the artifact search. Each test publishes
 * ShowSlotResourceSelector through Show, then works the popups on the host thread with
 * _app.Host.Run and polls with WaitFor until views appear or disappear. Dispose ends the session
 * on the host thread, stops the app and both servers, deletes the files written into the remote
 * assets directory and clears every variable the constructor set.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Artifactory;
using Autofac;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets.Logic;
using BRITEVEX.RemoteResourcesExtensions.Assets.Model;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using RemoteResources;
using ResourceSelector.View.Popup.ResourceSelector;
using ResourceSelector.View.Popup.SimpleSelector;
using ResourceSelector.View.Popup.VersionSelector;
using ResourceSelector.View.ViewDto.VersionSelector;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 024's resource selector in the running program: "ResourceSelector"/"ShowSlotResourceSelector" opens the slot's
    /// packages; the tester changes a package, picks another version among the builds the artifact search (the
    /// Artifactory stand-in) finds, confirms, and the package's bundle is downloaded again from the picked build.
    /// </summary>
    [Collection("App")]
    public sealed class ResourceSelectorTests : IDisposable
    {
        /// <summary>
        /// The repository all builds are added under; the search request checked in the first test
        /// must name it in its repos parameter.
        /// </summary>
        private const string Repository = "assets-snapshot-local";

        /// <summary>
        /// A fresh directory for each test instance, so no run reads scene files another run left.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "rs-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly ArtifactoryStandIn _artifactory = ArtifactoryStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public ResourceSelectorTests()
        {
            // Each scene file holds its child ids, one per line; Row later finds the row's views
            // by these ids (Desc, ChangeButton).
            Scene("Popups/ResourceSelector/sceneResourceSelectorItem.object", "TextItem", "Desc", "ChangeButton", "ResetButton");
            Scene("Popups/ServicePopup/sceneServerSelectionItem.object", "CheckboxItem", "TextItem");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", Path.Combine(_root, "Content"));
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Sends the artifact host setting to ArtifactoryStandIn's address.
            Environment.SetEnvironmentVariable("GAME_SETTING_hosts_artifactory.example", _artifactory.BaseUrl);
            // The third test switches this to false before it shows the selector.
            Environment.SetEnvironmentVariable("GAME_SETTING_User.IsResourceSelectorEnabled", "true");
            _app = TestApp.Start();
            // An xUnit constructor cannot await, so the sign-in is waited for synchronously.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            // The program's remote assets directory (133's), with the slot's installed assets map.
            RemoteAssets = _app.Container.ResolveNamed<Core.Storage.IDirectory>("RemoteAssetsDirectory").Path;
            Directory.CreateDirectory(RemoteAssets);
            // The installed map lists ui at 1.0 with crc aa and size 10, the same as Package() and
            // the first build, so the selector starts from 1.0.
            File.WriteAllText(Path.Combine(RemoteAssets, "game42.json"),
                "{\"Packages\":[{\"Id\":\"ui\",\"Version\":\"1.0\",\"Locale\":\"en\",\"Crc32\":\"aa\",\"Size\":10}]}");
            // 1080 matches the x1080 part of the build names and of the search pattern the first
            // test asserts.
            _app.Resolve<IAppSettings>().ResourceResolution.Value = 1080;
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(
                new[] { new MachineModel(new MachineDto { id = 42, name = "Lucky Sevens" }) }, MachineType.Lobby);
            _app.Resolve<ExtendedRemoteAssetsProvider>().Add(42, Package());
            _app.Resolve<RemoteResourceBundleRepository<string, RemoteAssetsPackage>>()
                .Add(new RemoteResourceBundle<string, RemoteAssetsPackage>("game42/ui", new[] { Package() }));
            // Two builds of game42's ui package (1.0 and 1.1) and one of another slot's package,
            // which does not match the searched name pattern.
            _artifactory.Add(Repository, "sm-game42.ui-1.0-x1080-en.zip", "1.0", "en", "aa", 10, new DateTime(2026, 1, 1), Bytes("v1.0"));
            _artifactory.Add(Repository, "sm-game42.ui-1.1-x1080-en.zip", "1.1", "en", "bb", 12, new DateTime(2026, 2, 1), Bytes("v1.1"));
            _artifactory.Add(Repository, "sm-game7.ui-9.0-x1080-en.zip", "9.0", "en", "cc", 9, new DateTime(2026, 3, 1), Bytes("other"));
        }

        private readonly string RemoteAssets;

        [Fact]
        public async Task APickedVersionOfASlotsPackageIsDownloadedAgain()
        {
            // The request's task is awaited only after the popups have been handled.
            var shown = Show(42);

            var popup = WaitFor<ResourceSelectorPopup>();
            // The row's Change button opens the version list.
            _app.Host.Run(() => Row(popup, "ChangeButton").GetFirstChild<Monosyne.Scene.V3.Widgets.ButtonNode>().Tap());
            var versions = WaitFor<VersionSelectorPopup>();
            _app.Host.Run(() =>
            {
                var table = versions.SceneObject.FindByType<Monosyne.Scene.V3.Widgets.TableNode>().Single();
                // The newest build is listed first.
                table.TouchUpRow(0);
                versions.SceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("MainButton").Tap();
            });
            // Waiting for the version list to close before reading the row, so the row already
            // shows the picked version.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<VersionSelectorPopup>()) == null);
            _app.Host.Run(() =>
            {
                // The row shows the picked version, its locale and a changed marker, then the main
                // button confirms.
                Assert.Equal("1.1 (en) (changed)", TextOf(Row(popup, "Desc")));
                popup.SceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("MainButton").Tap();
            });

            await shown.WaitAsync(TimeSpan.FromSeconds(5));
            // The bundle is saved under the package's existing file name, the 1.0 name, but holds
            // the bytes of the 1.1 build.
            Assert.Equal("v1.1", File.ReadAllText(Path.Combine(RemoteAssets, "sm-game42.ui-1.0-x1080-en.zip")));
            Assert.Equal(ProgressState.CachedAndValidated,
                _app.Resolve<ProgressReporter<string>>().GetState("game42/ui"));
            Assert.Contains("artifactory/api/search/artifact?name=sm-*game42.ui-*x1080-*.zip&repos=" + Repository, _artifactory.Requests);
        }

        [Fact]
        public async Task ClosingTheSelectorDownloadsNothing()
        {
            var shown = Show(42);

            var popup = WaitFor<ResourceSelectorPopup>();
            _app.Host.Run(() => popup.SceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("CloseBtn").Tap());

            await shown.WaitAsync(TimeSpan.FromSeconds(5));
            // Closing downloads no bundle file and sends no artifact search at all.
            Assert.False(File.Exists(Path.Combine(RemoteAssets, "sm-game42.ui-1.0-x1080-en.zip")));
            Assert.Empty(_artifactory.Requests);
        }

        [Fact]
        public async Task ASelectorTheSettingsDoNotAllowIsNotShown()
        {
            // Changed after the app has started; the request still completes, and no selector is
            // shown.
            Environment.SetEnvironmentVariable("GAME_SETTING_User.IsResourceSelectorEnabled", "false");

            await Show(42).WaitAsync(TimeSpan.FromSeconds(5));

            Assert.Null(_app.Host.Run(Find<ResourceSelectorPopup>));
        }

        /// <summary>
        /// Published on the host thread; the request's task is returned so the test can await it
        /// off that thread.
        /// </summary>
        private Task Show(int slotId) => _app.Host.Run(() =>
            _app.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("ResourceSelector", "ShowSlotResourceSelector", new Slot(slotId)).Task);

        /// <summary>
        /// Builds a new object on each call, describing the same 1.0 package as the installed map.
        /// </summary>
        private static RemoteAssetsPackage Package()
        {
            var package = new RemoteAssetsPackage("sm-game42.ui-1.0-x1080-en.zip")
            {
                BundleId = "game42/ui", Version = "1.0", Locale = "en", Crc32 = "aa", Size = 10
            };
            package.SetUrl("http://127.0.0.1:1/unused");
            return package;
        }

        /// <summary>A view of the selector's (one) package row.</summary>
        private static AbstractNode Row(ResourceSelectorPopup popup, string view) =>
            popup.SceneObject.FindByType<ResourceSelectorItem>().Single().SceneObject.Children.Single(c => c.Id == view);

        private static string TextOf(AbstractNode node) => node.FindByType<BitmapTextNode>().First().Text;

        /// <summary>
        /// Searches the machine view context's tree and returns null when no node of type T is
        /// there, which WaitFor and the closing checks rely on.
        /// </summary>
        private T Find<T>() where T : class =>
            _app.Resolve<IObservableMachineViewContext>().ViewContext.View.FindByType<T>().FirstOrDefault();

        private T WaitFor<T>() where T : class
        {
            T view = null;
            // Each poll runs Find on the host thread; the assignment inside the condition keeps
            // the view that was found.
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(Find<T>)) != null);
            return view;
        }

        private void Scene(string path, params string[] children)
        {
            // The path is relative to the content root that the constructor puts in the settings.
            var file = Path.Combine(_root, "Content", path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, string.Join("\n", children));
        }

        private static byte[] Bytes(string text) => Encoding.UTF8.GetBytes(text);

        public void Dispose()
        {
            // The session ends on the game thread, as in the program, so no feature work is cut off half way.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            _artifactory.Dispose();
            // Only the two files these tests write are removed; the remote assets directory itself
            // is left in place.
            foreach (var file in new[] { "game42.json", "sm-game42.ui-1.0-x1080-en.zip" })
                File.Delete(Path.Combine(RemoteAssets, file));
            foreach (var key in new[] { "content_root", "server_base_url", "hosts_artifactory.example", "User.IsResourceSelectorEnabled" })
                Environment.SetEnvironmentVariable("GAME_SETTING_" + key, null);
            // A failed delete of the temp root is ignored, so cleanup never fails a test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        /// <summary>
        /// The ShowSlotResourceSelector payload, serialized as a single SlotId entry.
        /// </summary>
        private class Slot : IFastSerializable
        {
            private readonly int _slotId;

            public Slot(int slotId)
            {
                _slotId = slotId;
            }

            public System.Collections.Generic.IDictionary<string, object> Serialize() =>
                new System.Collections.Generic.Dictionary<string, object> { { "SlotId", _slotId } };
        }
    }
}
