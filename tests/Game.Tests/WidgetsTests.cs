using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;
using BRITEVEX.Widgets.View.Machines;
using EventBus;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/Widgets in the signed-in program: a machine's request for its left panels opens the widgets panel, which reads
    /// the widgets' priorities from the widgets service (the server stand-in), asks the features for their widgets
    /// ("Widgets"/GetWidgetContent), shows them in its scroll by priority, and is brought forward when a widget asks for
    /// focus. The features that answer, not in the build, are played by the test.
    /// </summary>
    [Collection("App")]
    public sealed class WidgetsTests : IDisposable
    {
        /// <summary>
        /// A fresh directory per test instance, so no run sees another's content; it is removed in
        /// Dispose.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "widgets-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        /// <summary>
        /// Filled by the event bus subscription and read from the test thread, hence a concurrent
        /// queue.
        /// </summary>
        private readonly ConcurrentQueue<GetWidgetRequest> _widgetRequests = new ConcurrentQueue<GetWidgetRequest>();

        // Each feature has its own widget model and view.
        private class FeatureWidget : WidgetModelBase
        {
            public FeatureWidget(int type) : base((WidgetType)type)
            {
            }
        }

        /// <summary>
        /// Gives the second registered widget its own model type, as a separate feature would have.
        /// </summary>
        private class OtherFeatureWidget : FeatureWidget
        {
            public OtherFeatureWidget(int type) : base(type)
            {
            }
        }

        /// <summary>
        /// A bare view around an empty container node with the id "widget".
        /// </summary>
        private class FeatureWidgetView<TModel> : WidgetViewBase<TModel> where TModel : WidgetModelBase
        {
            public FeatureWidgetView(Monosyne.Game game) : base(new ContainerNode(game) { Id = "widget" }, null)
            {
            }
        }

        public WidgetsTests()
        {
            // Set before TestApp.Start and cleared again in Dispose.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The login is asynchronous; the constructor blocks until the session scope is
            // available.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone,
                new[] { GameFeature.InAppWidgets, GameFeature.Widgets, GameFeature.InAppInboxPanelGreenDot }).GetAwaiter().GetResult();
            // Subscribed before any test publishes, so the panel's first request is not missed.
            _app.Resolve<IEventBusService>().Subscribe<GetWidgetRequest>("Widgets", "GetWidgetContent", _widgetRequests.Enqueue);
            // Machine 42 is the id that OpenMachine asks panels for.
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(new[] { new MachineModel(new MachineDto { id = 42, name = "Machine 42" }) }, "slots");
            // Waits for the controller so the panel request is not published before it exists.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("WidgetActivationController")) != null);
        }

        /// <summary>
        /// Publishes on the host thread and returns the request, whose RegisteredPanels and Panels
        /// the tests then inspect.
        /// </summary>
        private GetLeftSidePanelRequest OpenMachine()
        {
            var request = new GetLeftSidePanelRequest(_app.Resolve<IModulesOrchestrator>().RootViewContext, 42);
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:LeftSidePanel", "GetLeftSidePanelPlaceHolderContent", request));
            return request;
        }

        [Fact]
        public void ShowsTheFeaturesWidgetsByPriorityAndBringsTheFocusedOneForward()
        {
            // Widget 1 has priority 2 and widget 2 has priority 1, so the lower number should come
            // first in the scroll.
            _server.Store("widgets", "{\"widgetsList\":[{\"id\":1,\"priority\":2},{\"id\":2,\"priority\":1}],\"forcedFeatureId\":0}");

            var request = OpenMachine();

            FeatureLogin.WaitUntil(() => _widgetRequests.Count == 1);
            var asked = _widgetRequests.Single();
            Assert.Equal(new[] { (WidgetType)1, (WidgetType)2 }, asked.WidgetTypes);
            Assert.Equal(42, asked.MachineId);
            Assert.Equal(new[] { LeftPanelType.Widgets }, request.RegisteredPanels);
            var first = _app.Host.Run(() => new FeatureWidgetView<FeatureWidget>(_app.Game));
            var second = _app.Host.Run(() => new FeatureWidgetView<OtherFeatureWidget>(_app.Game));
            _app.Host.Run(() => asked.WidgetRegistrator.RegisterWidget(first, new FeatureWidget(1)));
            _app.Host.Run(() => asked.WidgetRegistrator.RegisterWidget(second, new OtherFeatureWidget(2)));

            FeatureLogin.WaitUntil(() => request.Panels.Count == 1);
            var panel = Assert.IsType<WidgetsPanelView>(request.Panels[0]);
            var scroll = _app.Host.Run(() => FeatureLogin.Find<TableNode>(panel.ScrollArea));
            // The second view (priority 1) comes before the first (priority 2).
            _app.Host.Run(() => Assert.Equal(new AbstractNode[] { second, first }, scroll.Children.ToArray()));
            Assert.True(first.IsReadyForFocusing);

            var focused = false;
            // The focus callback only sets a flag, which the next line waits on.
            _app.Host.Run(() => first.WidgetAskForFocus(() => { focused = true; return Task.CompletedTask; }, GameFeature.None));
            FeatureLogin.WaitUntil(() => focused);
        }

        [Fact]
        public void AWidgetTheServerDidNotPrioritizeIsLeftOut()
        {
            // The registered widget below is of type 7, which does not appear in this list.
            _server.Store("widgets", "{\"widgetsList\":[{\"id\":1,\"priority\":0}],\"forcedFeatureId\":0}");

            var request = OpenMachine();

            FeatureLogin.WaitUntil(() => _widgetRequests.Count == 1);
            var view = _app.Host.Run(() => new FeatureWidgetView<FeatureWidget>(_app.Game));
            _app.Host.Run(() => _widgetRequests.Single().WidgetRegistrator.RegisterWidget(view, new FeatureWidget(7)));
            // An absence cannot be waited for, so the host is given a fixed idle time before the
            // checks.
            _app.Host.Idle(200);
            Assert.Empty(request.Panels);
            // The left-out widget's view is disposed instead of being shown.
            Assert.True(view.IsDisposed);
        }

        public void Dispose()
        {
            // The session scope is disposed on the host thread before the app itself.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // A directory that is missing or locked only leaves a temporary folder behind, so the
            // IOException is ignored.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
