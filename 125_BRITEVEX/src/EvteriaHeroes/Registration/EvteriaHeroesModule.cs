using System.Collections.Generic;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.EvteriaHeroes.API;
using BRITEVEX.EvteriaHeroes.Controller;
using BRITEVEX.EvteriaHeroes.View;
using BRITEVEX.EvteriaHeroes.Service;
using Monosyne.Threading;

namespace BRITEVEX.EvteriaHeroes.Registration
{
    /// <summary>
    /// Registers the parts of the feature in the scope that is restarted on each module restart.
    /// </summary>
    public class EvteriaHeroesBootstrapper : IRestartableModuleBootstrapper
    {
        public void Register(string scope, ContainerBuilder builder)
        {
            // Controllers and views are ExternallyOwned, so the container never disposes them;
            // whoever resolves them owns them.
            builder.RegisterType<EvteriaHeroesRootController>()
                .ExternallyOwned();
            
            builder.RegisterType<EvteriaHeroesLobbyFlowController>()
                .ExternallyOwned();

            builder.RegisterType<EvteriaHeroesMachineFlowController>()
                .ExternallyOwned();
            
            builder.RegisterType<EvteriaHeroesRewardController>()
                .ExternallyOwned();
            
            // Api and service are shared, one per matching scope, and are disposed with that
            // scope.
            builder.RegisterType<EvteriaHeroesApi>()
                .As<IEvteriaHeroesApi>()
                .InstancePerMatchingLifetimeScope(scope);
            
            builder.RegisterType<EvteriaHeroesService>()
                .As<IEvteriaHeroesService>()
                .InstancePerMatchingLifetimeScope(scope);

            builder.RegisterType<EvteriaHeroesWidgetView>()
                .ExternallyOwned();
            
            builder.RegisterType<EvteriaHeroesWidgetActivationController>()
                .ExternallyOwned();
            
            builder.RegisterType<EvteriaHeroesWidgetController>()
                .ExternallyOwned();
        }
    }
    
    /// <summary>
    /// Registered in the root container; it adds only the starter and the restartable bootstrapper.
    /// </summary>
    public class EvteriaHeroesModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<EvteriaHeroesStarter>()
                .As<IFeatureModuleStartable>();

            builder.RegisterType<EvteriaHeroesBootstrapper>();
        }
    }

    /// <summary>
    /// Binds the restartable bootstrapper to its root controller under a single feature string.
    /// </summary>
    public class EvteriaHeroesStarter : RestartableFeatureModuleStarterBase<EvteriaHeroesBootstrapper, EvteriaHeroesRootController>
    {  
        public override IEnumerable<GameFeatureString> FeaturesString
        {
            get
            {
                return new[] { GameFeatureString.EvteriaHeroes };
            }
        }
        
        /// <summary>
        /// The feature name comes from the module class name, not the starter's.
        /// </summary>
        protected override string FeatureName => nameof(EvteriaHeroesModule);

        public EvteriaHeroesStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment, ILifetimeScope parentScope)
        : base(modulesOrchestrator, threadEnvironment, parentScope)
        { }
    }
}
