// Stand-in for the framework's restartable feature module starter (BRITEVEX.Orchestrator.Registration
// .RestartableFeatureModuleStarterBase): a feature module whose parts live in their own lifetime scope, begun under the
// signed-in session with the bootstrapper's registrations and tagged with the feature's name; the feature's root
// controller is made there and handed to the orchestrator. The scope ends with the root controller, or with the session.
// The services the bootstrapper registers are offered to the session too (FeatureScopeRegistrationSource), made in the
// feature's scope: the parts that look up the features' providers from the session (the wall's trade) find the feature's.
using System;
using System.Collections.Generic;
using System.Threading;
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions.Factories;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Orchestrator.Registration
{
    public abstract class RestartableFeatureModuleStarterBase<TBootstrapper, TController> : FeatureModuleStarterBase
        where TBootstrapper : IRestartableModuleBootstrapper
        where TController : ControllerBase
    {
        private readonly ILifetimeScope _parentScope;

        protected RestartableFeatureModuleStarterBase(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment, ILifetimeScope parentScope)
            : base(modulesOrchestrator, threadEnvironment)
        {
            _parentScope = parentScope;
        }

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            var bootstrapper = _parentScope.Resolve<TBootstrapper>();
            var registered = new List<IComponentRegistration>();
            EventHandler<ComponentRegisteredEventArgs> collect = (sender, args) => registered.Add(args.ComponentRegistration);
            var scope = _parentScope.BeginLifetimeScope(FeatureName, builder =>
            {
                builder.RegisterCallback(registry => registry.Registered += collect);
                bootstrapper.Register(FeatureName, builder);
            });
            scope.ComponentRegistry.Registered -= collect;
            _parentScope.ComponentRegistry.AddRegistrationSource(new FeatureScopeRegistrationSource(scope, registered));
            _parentScope.CurrentScopeEnding += (sender, args) => scope.Dispose();
            try
            {
                var controller = scope.Resolve<IControllerFactory>().CreateEx<TController>().WithContext(viewContext).Build();
                controller.DisposeToken.Register(scope.Dispose);
                return controller;
            }
            catch
            {
                scope.Dispose();
                throw;
            }
        }
    }
}
