// Stand-in for the framework's feature module starter base (BRITEVEX.Orchestrator.Registration.FeatureModuleStarterBase):
// a feature module that the orchestrator starts once the player has the segments and feature keys it lists (none by
// default). Starting builds the feature's root controller in the signed-in session's scope, on the game thread, and
// hands it to the orchestrator, which starts it; a later start (next session) builds a new one once the last is gone.
using System.Collections.Generic;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Segmentation.API;
using Autofac;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using XLog;

namespace BRITEVEX.Orchestrator.Registration
{
    public abstract class FeatureModuleStarterBase : IFeatureModuleStartable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FeatureModuleStarterBase));

        private readonly IModulesOrchestrator _modulesOrchestrator;
        private readonly IThreadEnvironment _threadEnvironment;
        private ControllerBase _rootController;

        protected FeatureModuleStarterBase(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
        {
            _modulesOrchestrator = modulesOrchestrator;
            _threadEnvironment = threadEnvironment;
        }

        public virtual IEnumerable<GameFeature> Features => new GameFeature[0];

        public virtual IEnumerable<GameFeatureString> FeaturesString => new GameFeatureString[0];

        protected abstract string FeatureName { get; }

        protected abstract ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext);

        public void Start()
        {
            // Started for the session that is current now; when the game thread gets to it after that session has
            // ended, it is not started.
            var session = _modulesOrchestrator.ComponentContext;
            if (_threadEnvironment.IsCurrentThread)
                StartRootController(session);
            else
                _threadEnvironment.Post(() => StartRootController(session));
        }

        private void StartRootController(IComponentContext session)
        {
            if (!ReferenceEquals(session, _modulesOrchestrator.ComponentContext))
                return;
            if (_rootController != null && !_rootController.IsDisposed)
                return;
            Log.Info($"Starting feature {FeatureName}");
            try
            {
                var controllerFactory = session.Resolve<IControllerFactory>();
                _rootController = BuildRootController(controllerFactory, _modulesOrchestrator.RootViewContext);
                _modulesOrchestrator.AddController(_rootController);
            }
            catch (System.Exception e)
            {
                Log.Error($"Feature {FeatureName} failed to start: {e.Message}", e);
            }
        }
    }
}
