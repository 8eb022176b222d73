// Stand-in for the framework's modules orchestrator (BRITEVEX.Orchestrator.Registration.ModulesOrchestrator): one
// per signed-in ("Authenticated") scope; it starts the registered feature modules that the player's flags allow,
// each once.
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Segmentation.API;
using XLog;

namespace BRITEVEX.Orchestrator.Registration
{
    public class ModulesOrchestrator : IModulesOrchestrator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ModulesOrchestrator));

        private readonly ILifetimeScope _scope;
        private readonly HashSet<Type> _started = new HashSet<Type>();

        public ModulesOrchestrator(ILifetimeScope scope)
        {
            _scope = scope;
        }

        public void StartFeatureDependentModules(IFeatureProvider featureProvider)
        {
            lock (_started)
            {
                // Resolved on each call, not in the constructor: the modules themselves take the orchestrator.
                foreach (var module in _scope.Resolve<IEnumerable<IFeatureModuleStartable>>())
                {
                    var type = module.GetType();
                    if (_started.Contains(type)
                        || !module.Features.All(featureProvider.IsSegmentIdEnabled)
                        || !module.FeaturesString.All(featureProvider.IsFeatureIdEnabled))
                        continue;
                    _started.Add(type);
                    Log.Info($"Starting feature module {type.Name}");
                    module.Start();
                }
            }
        }
    }

    public class ModulesOrchestratorModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ModulesOrchestrator>().AsSelf().As<IModulesOrchestrator>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
