/*
 * Adds the hidden-object root controller to the modules orchestrator once the HiddenObject segment
 * is enabled. Start checks at once, then rechecks on each FeatureUpdated event. A new controller
 * is built only while none is held. Disabling the feature later does not remove it. Only Dispose
 * removes it and unsubscribes.
 */
namespace BRITEVEX.HiddenObject.Registration
{
    using Controller;
    using Orchestrator.Registration;
    using SF.Common.Controllers.Infra;
    using Autofac;
    using Segmentation.API;
    using System;
    using AutofacExtensions.Factories;
    using Monosyne.Threading;

    public class HiddenObjectModuleStarter :
        IModuleStartable, IDisposable
    {
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly ModulesOrchestrator _modulesOrchestrator;
        private readonly IFeatureProvider _featureProvider;
        private ControllerBase _featureRootController;

        public HiddenObjectModuleStarter(
            IThreadEnvironment threadEnvironment,
            ModulesOrchestrator modulesOrchestrator,
            IFeatureProvider featureProvider)
        {
            _threadEnvironment = threadEnvironment;
            _modulesOrchestrator = modulesOrchestrator;
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// Nulling the field also makes a still-pending marshalled add skip, because its reference
        /// check then fails.
        /// </summary>
        public void Dispose()
        {
            if (_featureRootController != null)
            {
                _modulesOrchestrator.RemoveController(_featureRootController);
                _featureRootController = null;
            }

            _featureProvider.FeatureUpdated -= ObserveFeatureSetChanges;
        }

        /// <summary>
        /// Checks once before subscribing, so an already enabled feature starts without waiting for
        /// an update event.
        /// </summary>
        public void Start()
        {
            ObserveFeatureSetChanges();
            _featureProvider.FeatureUpdated += ObserveFeatureSetChanges;
        }

        private void InitializeFeatureRootController()
        {
            _featureRootController = _modulesOrchestrator.ComponentContext
               .Resolve<IControllerFactory>()
               .CreateEx<HiddenObjectRootController>()
               .WithContext(_modulesOrchestrator.RootViewContext)
               .Build();

            var controller = _featureRootController;
            // Adding runs later through the thread environment. The captured reference is compared
            // on arrival, so a controller removed by Dispose in the meantime is not added.
            _threadEnvironment.MarshalAsync(() =>
            {
                if (ReferenceEquals(_featureRootController, controller))
                {
                    _modulesOrchestrator.AddController(controller);
                }
            });
        }

        /// <summary>
        /// Only enabling acts. A disabled result, or a controller already held, leaves everything
        /// as it is.
        /// </summary>
        private void ObserveFeatureSetChanges()
        {
            var isFeatureEnabled = _featureProvider.IsSegmentIdEnabled(GameFeature.HiddenObject);
            if (isFeatureEnabled && _featureRootController == null)
            {
                InitializeFeatureRootController();
            }
        }
    }
}
