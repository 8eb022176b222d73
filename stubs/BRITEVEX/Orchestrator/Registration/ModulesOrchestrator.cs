// Stand-in for the framework's modules orchestrator (BRITEVEX.Orchestrator.Registration.ModulesOrchestrator): one for
// the program (feature module starters, most of them single instances, take it); it follows the signed-in
// ("Authenticated") scope, starts there the registered feature modules that the player's flags allow and the modules
// that start whatever the flags, each once per session, and holds their root controllers under its own started root controller (GetByTag finds one by its name). When the session's scope ends,
// the feature controllers are stopped and disposed, on the game thread, and the modules may start again in the next
// session. Its root view context is found by its id (IViewContextProvider) as the others are; its node is on the screen's
// (the machine view context's) node.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Autofac;
using Autofac.Core.Lifetime;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Segmentation.API;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using XLog;

namespace BRITEVEX.Orchestrator.Registration
{
    public class ModulesOrchestrator : IModulesOrchestrator
    {
        private const string SessionScopeTag = "Authenticated";
        private const string MachinesScopeTag = "Game";

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ModulesOrchestrator));

        private readonly ILifetimeScope _scope;
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly HashSet<Type> _started = new HashSet<Type>();
        private readonly ControllerBase _rootController = new ControllerBase();
        private ILifetimeScope _session;
        private ILifetimeScope _machines;
        private readonly Dictionary<string, ControllerBase> _bound = new Dictionary<string, ControllerBase>();

        public ModulesOrchestrator(ILifetimeScope scope, IThreadEnvironment threadEnvironment)
        {
            _scope = scope;
            _threadEnvironment = threadEnvironment;
            RootViewContext = new ModulesRootViewContext(scope.ResolveOptional<Monosyne.Game>());
            // The arena's root is on the screen, as the screen's views are: a view looked up in the screen's view finds it.
            scope.ResolveOptional<SF.Common.View.IObservableMachineViewContext>()?.ViewContext.View.AddChild(((SF.Common.View.ViewContext)RootViewContext).View);
            _rootController.Start();
            // Found by its id as the other view contexts are, so that a feature asked on the bus by a feature root
            // controller opens its views there.
            if (scope.TryResolve<ViewContextProvider>(out var viewContexts))
                viewContexts.Add(RootViewContext);
            Follow(scope);
        }

        public IComponentContext ComponentContext => _session ?? _scope;

        /// <summary>
        /// The machines' scope ("Game"), where machine features make their controllers: begun in the session's scope when
        /// first asked for, and ended with the session (before a session, the program's).
        /// </summary>
        public IComponentContext MachinesComponentContext
        {
            get
            {
                lock (_started)
                    return _session == null ? _scope : _machines ?? (_machines = _session.BeginLifetimeScope(MachinesScopeTag));
            }
        }

        public IViewContext RootViewContext { get; }

        public void StartFeatureDependentModules(IFeatureProvider featureProvider)
        {
            lock (_started)
            {
                // Resolved on each call, not in the constructor: the modules themselves take the orchestrator.
                foreach (var module in ((ILifetimeScope)ComponentContext).Resolve<IEnumerable<IFeatureModuleStartable>>())
                {
                    var type = module.GetType();
                    if (_started.Contains(type)
                        || !module.Features.All(featureProvider.IsSegmentIdEnabled)
                        || module.FeaturesString == null // a module with no feature available (048's starter) is not started
                        || !module.FeaturesString.All(featureProvider.IsFeatureIdEnabled))
                        continue;
                    _started.Add(type);
                    Log.Info($"Starting feature module {type.Name}");
                    module.Start();
                }
                foreach (var module in ((ILifetimeScope)ComponentContext).Resolve<IEnumerable<IModuleStartable>>())
                {
                    var type = module.GetType();
                    if (module is IFeatureModuleStartable feature
                        && (!feature.Features.All(featureProvider.IsSegmentIdEnabled) || !feature.FeaturesString.All(featureProvider.IsFeatureIdEnabled)))
                        continue;
                    if (!_started.Add(type))
                        continue;
                    Log.Info($"Starting module {type.Name}");
                    module.Start();
                }
            }
        }

        public void AddController(ControllerBase controller)
        {
            _rootController.AddController(controller);
        }

        public void RemoveController(ControllerBase controller)
        {
            _rootController.RemoveController(controller);
        }

        /// <summary>
        /// The feature root controller of the given name (its class name, as "AuthenticatedRootController"), found among the
        /// controllers the orchestrator holds and their children; null when there is none.
        /// </summary>
        public ControllerBase GetByTag(string tag)
        {
            lock (_bound)
                if (_bound.TryGetValue(tag, out var bound))
                    return bound;
            var pending = new Queue<ControllerBase>(_rootController.Controllers);
            while (pending.Count > 0)
            {
                var controller = pending.Dequeue();
                if (controller.GetType().Name == tag)
                    return controller;
                foreach (var child in controller.Controllers)
                    pending.Enqueue(child);
            }
            return null;
        }

        /// <summary>A controller held elsewhere (a machine's root or slot) made findable by GetByTag under the tag, until unbound.</summary>
        public void BindControllerToTag(ControllerBase controller, string tag)
        {
            lock (_bound)
                _bound[tag] = controller;
        }

        public void UnbindFromTag(string tag)
        {
            lock (_bound)
                _bound.Remove(tag);
        }

        /// <summary>Watches the scopes begun under this one for the signed-in session's.</summary>
        private void Follow(ILifetimeScope scope)
        {
            scope.ChildLifetimeScopeBeginning += (sender, args) =>
            {
                var child = args.LifetimeScope;
                if (Equals(child.Tag, SessionScopeTag))
                    BeginSession(child);
                else
                    Follow(child);
            };
        }

        private void BeginSession(ILifetimeScope session)
        {
            lock (_started)
            {
                _session = session;
                _started.Clear();
            }
            session.CurrentScopeEnding += (sender, args) => EndSession(session);
        }

        private void EndSession(ILifetimeScope session)
        {
            ILifetimeScope machines;
            lock (_started)
            {
                if (_session != session)
                    return;
                _session = null;
                _started.Clear();
                machines = _machines;
                _machines = null;
            }
            if (_threadEnvironment.IsCurrentThread)
            {
                RemoveFeatureControllers();
                machines?.Dispose();
                return;
            }
            // The session ended on another thread: the feature controllers end on the game thread, as they run there
            // (the wait is bounded for a game thread that no longer runs).
            var removed = new ManualResetEventSlim();
            _threadEnvironment.Post(() =>
            {
                RemoveFeatureControllers();
                machines?.Dispose();
                removed.Set();
            });
            removed.Wait(TimeSpan.FromSeconds(5));
        }

        private void RemoveFeatureControllers()
        {
            // The session's scope is already closed to resolves here (its ending is told once it is disposed): a
            // controller whose stop still asks it for something fails, and the others are stopped all the same.
            foreach (var controller in _rootController.Controllers.ToList())
            {
                try
                {
                    _rootController.RemoveController(controller);
                }
                catch (ObjectDisposedException e)
                {
                    Log.Error($"Stopping {controller.GetType().Name} at the session's end failed: {e.Message}");
                }
            }
        }
    }

    public class ModulesOrchestratorModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Made with the container, so that it sees the signed-in scope begin.
            builder.RegisterType<ModulesOrchestrator>().AsSelf().As<IModulesOrchestrator>().SingleInstance().AutoActivate();
        }
    }
}
