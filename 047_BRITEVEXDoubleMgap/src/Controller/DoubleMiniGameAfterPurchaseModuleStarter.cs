/*
 * Creates and tears down the mini-game's root controller as the view context changes. Start
 * subscribes to ViewContextChanged, and nothing is built before the first change. On each change,
 * any existing controller is removed. A new DoubleMiniGameAfterPurchaseController is then built
 * with the current context and registered with the orchestrator, but only if the context can show
 * and both DoubleMgap flags are on. Dispose removes the controller and unsubscribes.
 */
using System;
using Autofac;
using SF.Common.Controllers.Infra;
using SF.Common.Navigation;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.DoubleMgap.Controller
{
    public class DoubleMiniGameAfterPurchaseModuleStarter : IModuleStartable, IDisposable
    {
        private readonly ModulesOrchestrator _modulesOrchestrator;
        private readonly IFeatureProvider _featureProvider;
        private readonly IObservableViewContext _viewContext;

        private ControllerBase _featureRootController;

        public DoubleMiniGameAfterPurchaseModuleStarter(
            ModulesOrchestrator modulesOrchestrator,
            IFeatureProvider featureProvider,
            IObservableViewContext viewContext)
        {
            _modulesOrchestrator = modulesOrchestrator;
            _featureProvider = featureProvider;
            _viewContext = viewContext;
        }

        private void OnContextUpdated()
        {
            // Removing first keeps at most one root controller registered. It also leaves none
            // when the context can no longer show or a flag is off.
            DisposeFeature();

            if (!_viewContext.CanViewContextShow)
                return;

            var factory = _modulesOrchestrator.ComponentContext.Resolve<IControllerFactory>();

            // Both the segment check and the feature-id check must pass.
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.DoubleMgap) &&
                _featureProvider.IsFeatureIdEnabled(GameFeatureString.DoubleMgap))
            {
                _featureRootController = factory.CreateEx<DoubleMiniGameAfterPurchaseController>()
                    .WithContext(_viewContext.ViewContext)
                    .Build();
                _modulesOrchestrator.AddController(_featureRootController);
            }
        }

        public void DisposeFeature()
        {
            // The null check lets DisposeFeature run repeatedly, e.g. on a context change and
            // again in Dispose, without removing a controller twice.
            if (_featureRootController != null)
            {
                _modulesOrchestrator.RemoveController(_featureRootController);
                _featureRootController = null;
            }
        }

        public void Dispose()
        {
            DisposeFeature();
            _viewContext.ViewContextChanged -= OnContextUpdated;
        }
        public void Start()
        {
            _viewContext.ViewContextChanged += OnContextUpdated;
        }
    }
}
