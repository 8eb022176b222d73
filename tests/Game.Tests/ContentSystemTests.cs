/*
 * Builds a temporary content folder and points the app's content root at it through an environment
 * variable before start. The tests then check what the content system makes of that folder. They
 * cover UI controls created from scene files by tag or by path, text loaded by path, and the tree
 * of content nodes with their parents. They also cover unloading once the views that used assets
 * are disposed, and nodes registered and removed at runtime. ManagerOf reads a node's manager and
 * hands back the usage it took at once, so tests can inspect the tree without holding anything.
 * Work on scene nodes runs through _app.Host.Run. Dispose stops the app before clearing the
 * setting and deleting the folder.
 */
using System;
using System.IO;
using System.Linq;
using ContentSystem;
using ContentSystem.Resources;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Storage;
using SF.Common.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The content system (002) in the running program: the content tree built at start from the content folder
    /// (content:root), the UI, resource and scene factories over it, usage counting and runtime registration.
    /// </summary>
    [Collection("App")]
    public sealed class ContentSystemTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test instance, so files written for one test never appear in
        /// another's content tree.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "content-tests-" + Guid.NewGuid().ToString("N"));
        private readonly TestApp _app;

        public ContentSystemTests()
        {
            // Two banner scenes (Spring and Winter, with no Autumn) and texts in Texts and
            // Texts/Lobby give the tree the branches the tests expect; the scene files are written
            // empty.
            Write("Ui/Banners/sceneSpring.object");
            Write("Ui/Banners/sceneWinter.object");
            Write("Texts/intro.txt", "Hello");
            Write("Texts/Lobby/welcome.txt", "Welcome back");
            // Set before TestApp.Start so the tree built at start comes from this folder.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            _app = TestApp.Start();
        }

        [Fact]
        public void CreatesAUiControlFromItsSceneByTagAndByPath()
        {
            _app.Host.Run(() =>
            {
                var factory = _app.Resolve<UIFactoryBase>();

                // The Season.Spring tag fills the pattern on Banner, giving
                // Ui/Banners/sceneSpring.object, whose scene is asserted to have the id
                // sceneSpring.
                var byTag = factory.CreateAndInitialize<Banner>(Season.Spring);
                var byPath = factory.CreateAndInitialize<Banner>("Ui/Banners/sceneWinter.object");

                Assert.Equal("sceneSpring", byTag.SceneObject.Id);
                Assert.True(byTag.SceneObject.IsInitialized);
                Assert.Equal("title", byTag.Title.Id);
                Assert.Equal("sceneWinter", byPath.SceneObject.Id);
                // No sceneAutumn.object exists, so the Try form returns false instead of producing
                // a control.
                Assert.False(factory.TryCreateAndInitialize<Banner>(out _, Season.Autumn));
            });
        }

        [Fact]
        public void LoadsAnAssetAndAStreamByPath()
        {
            var resources = _app.Resolve<ResourceFactory>();

            Assert.Equal("Welcome back", resources.Load<string>("Texts/Lobby/welcome.txt"));
            // news.txt does not exist, and the text read back is welcome.txt's, so the stream
            // comes from the second name given to OpenStream.
            using (var reader = new StreamReader(resources.OpenStream("Texts/Lobby/news.txt", "welcome.txt")))
                Assert.Equal("Welcome back", reader.ReadToEnd());
            // Music has no node in the tree, so loading a path below it throws ContentException.
            Assert.Throws<ContentException>(() => resources.Load<string>("Music/Lobby/theme.txt"));
        }

        [Fact]
        public void BuildsTheContentTreeFromTheContentFolder()
        {
            var content = _app.Resolve<IContentProvider>();

            // The empty key is the root node, made from the content folder itself.
            Assert.True(content.Contains(""));
            Assert.True(content.Contains("Ui/Banners"));
            Assert.True(content.Contains("Texts/Lobby"));
            Assert.False(content.Contains("Music"));
            // Folders become nodes linked by path: the manager for Texts/Lobby has the manager for
            // Texts as its parent.
            Assert.Same(ManagerOf(content, "Texts"), ManagerOf(content, "Texts/Lobby").Parent);
        }

        [Fact]
        public void UnloadsABranchOnceNothingInItIsInUse()
        {
            _app.Host.Run(() =>
            {
                var resources = _app.Resolve<ResourceFactory>();
                var content = _app.Resolve<IContentProvider>();
                var lobbyAssets = ManagerOf(content, "Texts/Lobby");
                var textAssets = ManagerOf(content, "Texts");
                // Assets loaded against a view are counted as used by it, and disposing the view
                // gives those usages back.
                var lobbyView = new ContainerNode(_app.Game);
                var introView = new ContainerNode(_app.Game);

                resources.Load<string>("Texts/Lobby/welcome.txt", lobbyView);
                resources.Load<string>("Texts/intro.txt", introView);
                // Disposing lobbyView frees welcome.txt, so Texts/Lobby unloads while introView
                // keeps intro.txt loaded in Texts.
                lobbyView.Dispose();

                Assert.Empty(lobbyAssets.LoadedAssets);
                // LoadedAssets lists names relative to their node, so it holds intro.txt rather
                // than Texts/intro.txt.
                Assert.Equal(new[] { "intro.txt" }, textAssets.LoadedAssets);

                introView.Dispose();
                Assert.Empty(textAssets.LoadedAssets);
            });
        }

        [Fact]
        public void KeepsABranchLoadedWhileABranchBelowItIsInUse()
        {
            _app.Host.Run(() =>
            {
                var resources = _app.Resolve<ResourceFactory>();
                var content = _app.Resolve<IContentProvider>();
                var textAssets = ManagerOf(content, "Texts");
                var introView = new ContainerNode(_app.Game);
                var lobbyView = new ContainerNode(_app.Game);

                resources.Load<string>("Texts/intro.txt", introView);
                resources.Load<string>("Texts/Lobby/welcome.txt", lobbyView);
                // With introView gone, intro.txt stays loaded, because the Lobby branch below
                // Texts is still in use; it unloads only once lobbyView is disposed too.
                introView.Dispose();

                Assert.Equal(new[] { "intro.txt" }, textAssets.LoadedAssets);
                lobbyView.Dispose();
                Assert.Empty(textAssets.LoadedAssets);
            });
        }

        [Fact]
        public void RegistersAndRemovesContentAtRuntime()
        {
            // The pack folder sits next to the content root, not inside it, so it reaches the tree
            // only through registration.
            var pack = Path.Combine(_root, "..", Path.GetFileName(_root) + "-pack");
            Directory.CreateDirectory(pack);
            File.WriteAllText(Path.Combine(pack, "offer.txt"), "50% more");
            var registrar = _app.Resolve<IDymanicContentRegistrar>();
            var content = _app.Resolve<IContentProvider>();
            var resources = _app.Resolve<ResourceFactory>();

            // With no node between Remote/Offers and the root, the new node gets the root as its
            // parent.
            registrar.RegisterContent("Remote/Offers", new ContentManagerNode(new FileStorage(pack), _app.Game));
            Assert.Equal("50% more", resources.Load<string>("Remote/Offers/offer.txt"));
            Assert.Same(ManagerOf(content, ""), ManagerOf(content, "Remote/Offers").Parent);

            // A node registered later between the root and an earlier one becomes its parent.
            registrar.RegisterContent("Remote", new ContentManagerNode(new FileStorage(pack), _app.Game));
            Assert.Same(ManagerOf(content, "Remote"), ManagerOf(content, "Remote/Offers").Parent);

            // Passing true removes the branch together with its nodes below, so Remote and
            // Remote/Offers both disappear.
            registrar.UnregisterContent("Remote", true);
            Assert.False(content.Contains("Remote"));
            Assert.False(content.Contains("Remote/Offers"));
            Directory.Delete(pack, true);
        }

        [Fact]
        public void RefusesToRegisterATakenKeyOrToRemoveContentInUse()
        {
            var registrar = _app.Resolve<IDymanicContentRegistrar>();
            var content = _app.Resolve<IContentProvider>();

            // Texts already exists from the folder, so registering it throws. A node without
            // storage is enough here, because nothing is loaded from these nodes.
            Assert.Throws<ContentException>(() => registrar.RegisterContent("Texts", new ContentManagerNode(null)));
            registrar.RegisterContent("Remote/Offers", new ContentManagerNode(null));
            Assert.Throws<ContentException>(() => registrar.RegisterContent("Remote/Offers", new ContentManagerNode(null)));

            // The handle from Get counts as a usage, so the non-forced unregister throws until the
            // using block ends; the same call then succeeds.
            using (content.Get("Remote/Offers"))
                Assert.Throws<ContentException>(() => registrar.UnregisterContent("Remote/Offers", false));
            registrar.UnregisterContent("Remote/Offers", false);
            Assert.False(content.Contains("Remote/Offers"));
        }

        [Fact]
        public void AFailedLoadLeavesTheBranchFreeToBeRemoved()
        {
            _app.Host.Run(() =>
            {
                var registrar = _app.Resolve<IDymanicContentRegistrar>();
                var resources = _app.Resolve<ResourceFactory>();
                registrar.RegisterContent("Remote/Broken", new UnreadableContent());

                // The manager's IOException reaches the caller as it is. The failed load must
                // leave no usage behind, or the non-forced unregister below would throw.
                Assert.Throws<IOException>(() => resources.Load<string>("Remote/Broken/offer.txt", new ContainerNode(_app.Game)));

                registrar.UnregisterContent("Remote/Broken", false);
                Assert.False(_app.Resolve<IContentProvider>().Contains("Remote/Broken"));
            });
        }

        public void Dispose()
        {
            _app.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_root, true);
        }

        /// <summary>A node's content manager; the usage Get takes is given back at once.</summary>
        private static ContentManagerNode ManagerOf(IContentProvider content, string key)
        {
            // Get's handle counts as a usage, and disposing it at once keeps ManagerOf from
            // holding the node, which would block the unloads and unregisters the tests check.
            using (var node = content.Get(key))
                return (ContentManagerNode)node.ContentManager;
        }

        private void Write(string path, string text = "")
        {
            var full = Path.Combine(_root, path);
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            File.WriteAllText(full, text);
        }

        /// <summary>Content whose files can't be read (a damaged download).</summary>
        private class UnreadableContent : IHierarchicContentManager
        {
            /// <summary>
            /// Parent is settable because the registrar links each registered node to a parent, as
            /// the other registration test shows.
            /// </summary>
            public string Tag { get; set; } = "damaged";
            public IHierarchicContentManager Parent { get; set; }
            public object Load(Type type, string name) => throw new IOException($"{name} is damaged");
            public Stream OpenStream(string name) => throw new IOException($"{name} is damaged");
            /// <summary>
            /// Both unload methods do nothing, since this node never loads anything.
            /// </summary>
            public void UnLoad() { }
            public void UnloadHierarchy() { }
            public void Dispose() { }
        }

        /// <summary>
        /// Autumn has no scene file, which the failing TryCreateAndInitialize case relies on.
        /// </summary>
        public enum Season
        {
            Spring,
            Autumn
        }

        /// <summary>A banner whose scene is picked by its tag.</summary>
        [SceneResourcePathPattern("Ui/Banners/scene{0}.object")]
        public class Banner : UIControlV3
        {
            public Banner(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
            {
            }

            public BitmapTextNode Title { get; private set; }

            protected override void InitializeComponents()
            {
                // Searches the scene breadth-first for the node with id title; the tag test
                // asserts on what it finds.
                Title = _sceneObject.BfSearch<BitmapTextNode>("title");
            }
        }
    }
}
